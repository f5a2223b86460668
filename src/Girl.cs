using UnityEngine;

public class Girl : MonoBehaviour
{
    private GameObject cookie;
    private GameObject bobbyCar;

    private string looking = "left";
    public bool timeToGetCookie = false;
    public bool timeToGoToBobbyCar = false;

    public bool walkingToBobbyCar = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (timeToGetCookie){
            // Looked up every frame while walking; the flag is cleared on arrival, so the
            // destroyed cookie is not searched for again.
            cookie = GameObject.Find("COOKIE");
            // calculates x difference
            float xDiff = cookie.transform.position.x - transform.position.x;
            // moves the little girl slightly towards the cookie
            float deltax = Mathf.Sign(xDiff) * Mathf.Min(Mathf.Abs(xDiff), 0.05f);
            transform.position = new Vector3(transform.position.x + deltax, transform.position.y, transform.position.z);
            // The girl "looks" towards the cookie (represented by a variable)
            if (xDiff < 0) {
                looking = "left";
            }
            else if (xDiff > 0){
                looking = "right";
            }
            // Checks if girl is on top of the cookie
            if (transform.position.x == cookie.transform.position.x) {
                // Plays the animation "arrivedAtCookie"
                GetComponent<Animator>().SetTrigger("arrivedAtCookie");
                // Destroys the cookie
                Destroy(cookie);
                // Cleared so the arrival trigger fires once.
                timeToGetCookie = false;
            }
        }

        // Needs both the arguing state to have been left and the walking state to have been
        // entered.
        if (timeToGoToBobbyCar && walkingToBobbyCar)
        {
            bobbyCar = GameObject.Find("BobbyCar");
            // calculates x difference
            float xDiff = bobbyCar.transform.position.x - transform.position.x;
            // moves the little girl slightly towards the Bobby Car
            float deltax = Mathf.Sign(xDiff) * Mathf.Min(Mathf.Abs(xDiff), 0.05f);
            transform.position = new Vector3(transform.position.x + deltax, transform.position.y, transform.position.z);
            // The girl "looks" towards the Bobby Car (represented by a variable)
            if (xDiff < 0)
            {
                looking = "left";
            }
            else if (xDiff > 0)
            {
                looking = "right";
            }
            // Checks if girl is on top of the Bobby Car
            if (transform.position.x == bobbyCar.transform.position.x)
            {
                // Plays the animation "arrivedAtBobbyCar"
                GetComponent<Animator>().SetTrigger("arrivedAtBobbyCar");
                timeToGoToBobbyCar = false;
                // She is shifted 0.3 right before the FixedJoint2D that CookieFall turned off is
                // re-enabled.
                transform.position = new Vector3(transform.position.x + 0.3f, transform.position.y, transform.position.z);
                GetComponent<FixedJoint2D>().enabled = true;
            }
        }

        // Apply the looking variable
        if (looking == "right"){
            GetComponent<SpriteRenderer>().flipX = false;
        }
        if (looking == "left"){
            GetComponent<SpriteRenderer>().flipX = true;
        }
    }
}
