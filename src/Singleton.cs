using UnityEngine;

/// <summary>
/// Scene singleton: the last instance to wake becomes Instance. Every instance stays, and none
/// outlives its scene, unlike DevOne.Patterns.Singleton.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance;

    private void Awake()
    {
        Instance = this as T;
    }
}
