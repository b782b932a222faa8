/*
 * Destroys its own GameObject whenever DestroyObj is called.
 */
using UnityEngine;

public class DestroyObjects : MonoBehaviour
{
    public void DestroyObj()
    {
        Destroy(gameObject);
    }
}
