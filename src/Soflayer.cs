using UnityEngine;

public class Soflayer : MonoBehaviour
{
    SpriteRenderer spr;
    // Start is called before the first frame update
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.checkGamePlayer == true)
        {
            // Further right draws further back. The cast truncates toward zero, so x = 1.3 gives
            // order -6.
            spr .sortingOrder= -(int)(transform.position.x*5);
        }
    }
}
