using UnityEngine;

public class end1 : MonoBehaviour
{
    public bool teddyHasRisen = false;
    public bool teddyIsIn;
    public bool playerIsIn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (teddyHasRisen)
        {
            
            // The collider is switched on only after the teddy's rise animation ends, so earlier
            // contacts are never seen.
            GetComponent<Collider2D>().enabled = true;
        }

        // Both flags are only ever set, so once both have touched, this runs again every frame.
        if (teddyIsIn && playerIsIn)
        {
            // Player can't move anymore
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
            // The boy plays the floorHit animation
            GameObject.Find("Boy").GetComponent<Animator>().SetTrigger("floorHit");
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Teddy"))
        {
            teddyIsIn = true;
        }
        
        if (coll.gameObject.CompareTag("Player"))
        {
            playerIsIn = true;
        } 
    }
}
