/*
 * Inspector-filled prefab references that other classes instantiate, such as hit effects and
 * floating text.
 */
using UnityEngine;

public class PrefabsManager : MonoBehaviour
{
    public GameObject prefabKickEnemy;
    public GameObject prefabKickPlayer;
    public GameObject prefabFightPlayer;
    public GameObject prefabTextDamageFade;
    public GameObject[] items;
}
