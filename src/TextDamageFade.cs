using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds floating damage text and removes its own GameObject when DestroyObj is called.
/// </summary>
public class TextDamageFade : MonoBehaviour
{
    public Text txtFadedamage;
    // Start is called before the first frame update
    void Start()
    {
    }


    /// <summary>
    /// Destroy this object
    /// </summary>
     public void DestroyObj()
    {
        Destroy(this.gameObject);
    }
}
