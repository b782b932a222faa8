/*
 * Moves a 2D enemy that wanders and chases the object tagged Player. While patrolling, a timer
 * picks random waypoints and a circle cast looks for the player. While pursuing, the target tracks
 * the player until they move out of range. Update then steers the Rigidbody2D toward the target.
 */
using UnityEngine;

public class enemiesdemo : MonoBehaviour
{
   enum State
{
    patro,
    pursuit,
}

 [SerializeField] State state;
 public Transform player;
 public Vector3 target;
 public Rigidbody2D rb;
 Vector2 vel;

 [SerializeField] float searchRange = 1f;
 [SerializeField] float stopDistance = 0.31f;

 void Start()
 {
     rb = GetComponent<Rigidbody2D>();
     player = GameObject.FindGameObjectWithTag("Player").transform;
     // Picks a new waypoint immediately and then every 2 seconds, but only while patrolling.
     InvokeRepeating("SetTarget",0,2);
 }

 void OnDrawGizmosSelected ()
 {
        Gizmos .color= Color.red;
     Gizmos.DrawWireSphere (transform.position, 3);
     Gizmos.DrawWireSphere(target, 1f);


 }

 
 void SetTarget()
 {
     if (state != State.patro)
     {
         return;
     }
     // X lands within searchRange of the current x; the integer Random.Range gives y from -5 to 4.
     target = new Vector2(transform.position.x + Random.Range(-searchRange, searchRange), Random.Range(-5, 5)) ;
 }


 // Update is called once per frame
 void Update()
 {
     if (state == State.pursuit)
     {
        target = player.position;
        // Leaving needs distance above 1.2 × searchRange (1.2 at the default 1), so the chase does
        // not flicker at the edge.
        if (Vector2.Distance(target, transform.position) > searchRange * 1.2f)
        {
            target = transform.position;
            state = State.patro;
            return;
        }
     }
     else 
     {
         if (state == State.patro)
         {
             // Only the first collider within searchRange counts, so the player is missed if
             // something else is hit first.
             RaycastHit2D hit = Physics2D.CircleCast(transform.position, searchRange, Vector2.up, 0);
             if (hit.collider != null && hit.collider.CompareTag("Player")){

                 state = State.pursuit;
                 return;
             }

         }
     }

     vel = target - transform.position;
     if (vel.magnitude < stopDistance){
         vel = Vector2.zero;
     }
     // A zero vector stays zero after Normalize, so the enemy stops within stopDistance.
     vel.Normalize();
     // Speed is 2 horizontally and 1.5 vertically.
     rb.velocity = new Vector2(vel.x*2, vel.y*1.5f );
 }
}
