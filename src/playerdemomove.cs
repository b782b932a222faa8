/*
 * Moves the player with WASD at 5 units per second using frame-time scaling. It keeps the y
 * position between -3 and 3 every frame.
 */
using UnityEngine;

public class playerdemomove : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The else-if chain means only one key acts per frame, so there is no diagonal movement.
        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(Vector2.left*5*Time.deltaTime);
            

            
        }
        else if (Input.GetKey(KeyCode.D))
        {
            transform.Translate(Vector2.right*5*Time.deltaTime);
            

            
        }
        else if (Input.GetKey(KeyCode.W))
        {
            transform.Translate(Vector2.up*5*Time.deltaTime);
            
        }
        else if (Input.GetKey(KeyCode.S))
        {
            transform.Translate(Vector2.down*5*Time.deltaTime);
            

            
        }
        // The clamp runs after movement, so W or S cannot push past the band.
        transform.position = new Vector3(transform.position.x,Mathf.Clamp(transform.position.y,-3f,3f),transform.position.z);
    }
}
