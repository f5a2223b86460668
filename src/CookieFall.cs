using UnityEngine;

public class CookieFall : MonoBehaviour
{

    private Vector3 cookieForce = new Vector3(1f,3f,0f);
    private bool done = false;
    public GameObject cookie; //used for girl to collide with cookie on floor


    // Start is called before the first frame update
    void Start()
    {
        // The falling object and the floor cookie ignore each other, so placing the cookie at this
        // position causes no contact.
        Physics2D.IgnoreCollision(GetComponent<Collider2D>(), cookie.GetComponent<Collider2D>());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision) {
        // Only the first floor hit counts.
        if (done) {return;}
        if(collision.gameObject.tag == "Floor") {
            Debug.Log("hit floor");
            // The cookie is moved 2 units toward negative z.
            cookie.transform.position = transform.position + Vector3.back*2;
            // Velocity is cleared first so the (1,3) impulse always gives the same hop.
            cookie.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            cookie.GetComponent<Rigidbody2D>().AddForce(cookieForce, ForceMode2D.Impulse);

            GameObject girl = GameObject.Find("Girl");
            // Girl plays animation "cookieHasFallen"
            girl.GetComponent<Animator>().SetTrigger("cookieHasFallen");
            // Makes the girl stand alone
            girl.GetComponent<FixedJoint2D>().enabled = false;
            done = true;
        }
    }
}
