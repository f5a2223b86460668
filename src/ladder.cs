using UnityEngine;

public class ladder : MonoBehaviour
{
    public bool hasCollidedWithFloor = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    // Ladder is triggered
    void OnTriggerEnter2D(Collider2D coll){
        // Only before the ladder has landed: a player touch knocks the teddy down, enables its
        // BoxCollider2D, and stops the ladder turning.
        if (coll.tag == "Player" && !hasCollidedWithFloor)
        {
            Debug.Log("Teddy On Ladder");
            GameObject teddy = GameObject.FindGameObjectWithTag("Teddy"); 
            // Teddy plays the animations "fallDown"
            teddy.GetComponent<Animator>().SetTrigger("fallDown");
            // Teddy can now collide with walls
            teddy.GetComponent<BoxCollider2D>().enabled = true;
            // The ladder cannot rotate anymore
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
        }
           

        // The first floor contact stops the ladder and freezes it. hasCollidedWithFloor also gates
        // climbing in Player.
        if (coll.tag == "Floor" && !hasCollidedWithFloor){
            Debug.Log("colliding with floor");
            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            // Freezing the ladder into the floor
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            hasCollidedWithFloor = true;
        }
    }
}
