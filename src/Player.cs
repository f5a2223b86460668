/*
 * Reads keyboard input each frame to move, jump, climb and push with the player's Rigidbody2D.
 * Space jumps or slows a fall, A and D walk and turn, and W and S climb near the ladder once it
 * has landed. E pushes nearby Interactable objects in the direction the player faces. The looking
 * field set by walking decides that direction, and pushing the BobbyCar while the girl is still
 * jointed to it starts her animation and a delayed push back.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private float playerSpeed = 1.5f;

    private float playerJumpSpeed = 5.0f;

    private float playerDescentSpeed = -0.3f;

    private Rigidbody2D rb;

    public string looking = "right";

    private float pushForce = 4f;

    public GameObject littleGirl;

    public GameObject bobbyCar;

    private bool currentlyColliding;

    private bool isClimbing;

    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        transform.localRotation = Quaternion.Euler(0,180,0);

        // ignoring collision with the collectables
        Collider2D playerCollider = GetComponent<Collider2D>();

        // Collisions with every object tagged Interactable at start are ignored, so the player
        // stands beside them and pushes by distance rather than by contact.
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Interactable"))
        {
            Physics2D.IgnoreCollision(playerCollider, g.GetComponent<Collider2D>());
        }
    }

    // Update is called once per frame
    void Update()
    {
        Collider2D playerCollider = GetComponent<Collider2D>();

        // PLAYER JUMPING
        if (Input.GetKey(KeyCode.Space))
        {
            Debug.Log("space pressed");
            // A jump starts only when the player is not rising faster than 0.01 and the collider
            // touches a layer in this mask.
            if (rb.velocity.y <= 0.01f && playerCollider.IsTouchingLayers(513))
            {
                    rb.velocity = new Vector2(rb.velocity.x, playerJumpSpeed);
            } 
            else if (rb.velocity.y < 0f) {
                // Holding space while falling caps descent at -0.3: a speed of -2 becomes Max(-2,
                // -0.3) = -0.3.
                rb.velocity = new Vector2(rb.velocity.x, Mathf.Max(rb.velocity.y, playerDescentSpeed));
            }
            isClimbing = false;
        }

        // PLAYER MOVING L/R
        if (Input.GetKey(KeyCode.A))
        {
            Debug.Log("Go left");
            looking = "left";

            rb.velocity = new Vector2(-playerSpeed, rb.velocity.y);
            transform.localRotation = Quaternion.Euler(0,0,0);   
            isClimbing = false;
        } 
        else if (Input.GetKey(KeyCode.D))
        {
            looking = "right";

            rb.velocity = new Vector2(playerSpeed, rb.velocity.y); 
            transform.localRotation = Quaternion.Euler(0,180,0);
            isClimbing = false;
        }

        // PLAYER CLIMBING
        if (Mathf.Abs(transform.position.x - GameObject.Find("LeiterLeiter").transform.position.x) < 2f && GameObject.Find("LeiterLeiter").GetComponent<ladder>().hasCollidedWithFloor){
            if (Input.GetKey(KeyCode.W))
            {
                rb.position = rb.position + Vector2.up * 0.1f;
                // Plays the climbing animation
                GetComponent<Animator>().SetTrigger("isClimbing");
                isClimbing = true;
            }
            else if (Input.GetKey(KeyCode.S))
            {
                rb.position = rb.position + Vector2.down * 0.1f;
                // Plays the climbing animation
                GetComponent<Animator>().SetTrigger("isClimbing");
                isClimbing = true;
            }
        }

        // PLAYER PUSHES OBJECTS
        if (Input.GetKeyDown(KeyCode.E))
        {
            // Plays the "isPushing" animation
            GetComponent<Animator>().SetTrigger("isPushing");
            GameObject[] interact = GameObject.FindGameObjectsWithTag("Interactable");
            foreach (GameObject item in interact)
            {
                Collider2D itemCol = item.GetComponent<Collider2D>();
                Vector3 point = itemCol.bounds.ClosestPoint(transform.position);
                Vector3 difference = transform.position-point;
                // An item counts as near when the closest point of its bounds is under 1 unit away
                // on both axes. A distance of zero, with the player inside the bounds, is skipped.
                if (Mathf.Abs(difference.x) < 1 && Mathf.Abs(difference.y) < 1 && difference.magnitude>0)
                {
                    // A negative difference.x means the item is to the right, so only items on the
                    // facing side are pushed.
                    if (looking == "right" && difference.x < 0) {
                        item.GetComponent<Rigidbody2D>().AddForce(Vector3.right * pushForce, ForceMode2D.Impulse);
                        animateGirlIfNeeded(item);
                    }
                    else if (looking == "left" && difference.x > 0) {
                        item.GetComponent<Rigidbody2D>().AddForce(Vector3.left * pushForce, ForceMode2D.Impulse);
                        animateGirlIfNeeded(item);
                    }
                }
            }
        }

        // This is true while rising faster than 0.01; otherwise it follows whether the collider
        // touches a layer in mask 1. Its value decides whether layers 11 and 9 ignore each other.
        bool upNow = (rb.velocity.y >= 0.01f)? true: playerCollider.IsTouchingLayers(1);

        // Enable/Disable collisions with platform
        Physics2D.IgnoreLayerCollision(11,9,upNow);

        // Climbing pins x to the ladder and turns gravity off; any frame without climbing restores
        // gravity to 1.
        if (isClimbing) {
            // Stop the player from falling
            transform.position = new Vector3(GameObject.Find("LeiterLeiter").transform.position.x, transform.position.y, transform.position.z);
            rb.gravityScale = 0f;
        } else {
            rb.gravityScale = 1f;
        }
    }

    void animateGirlIfNeeded(GameObject item) {
        // Calls animations for the little girl when she gets pushed by Bobby car

        if (item.name!="BobbyCar") {return;} // if item that's pushed is not bobby car, stop the function
        if (!littleGirl.GetComponent<FixedJoint2D>().enabled) {return;} // if little girl is not on bobbycar anymore, stop the function

        Animator animator = littleGirl.GetComponent<Animator>();
        if (looking == "right"){
            animator.SetTrigger("pushedFromLeft");
            // After 0.3 s, the car's velocity is zeroed and it is pushed back left, against the
            // player's push.
            Invoke("pushBackGirlRight", 0.3f);
        }
        else if (looking == "left")
        {
            animator.SetTrigger("pushedFromRight");
            Invoke("pushBackGirlLeft", 0.3f);
        }
    }

    void pushBackGirlRight()
    {
        bobbyCar.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        bobbyCar.GetComponent<Rigidbody2D>().AddForce(Vector3.left * pushForce, ForceMode2D.Impulse);
    }

    void pushBackGirlLeft()
    {
        bobbyCar.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        bobbyCar.GetComponent<Rigidbody2D>().AddForce(Vector3.right * pushForce, ForceMode2D.Impulse);
    }
}
