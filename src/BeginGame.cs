/*
 * Plays an opening move for this object, then enables the Player component. With gravity off, each
 * physics step raises the object 2 units until y reaches 50. After that, gravity is turned on and
 * the object moves left 0.1 per step until x reaches -5, and forward 0.1 in z per step until z
 * reaches 0.5.
 */
using UnityEngine;

public class BeginGame : MonoBehaviour
{

    bool cutSceneFinished = false;
    private bool upwardsEnd = false;

    private bool xEnd = false;

    private bool zEnd = false;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0f;
    }

    void FixedUpdate()
    {
        Debug.Log(GetComponent<Rigidbody2D>().velocity);
        if (transform.position.y < 50f && !upwardsEnd)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + 2f, transform.position.z);
        } else
        {
            // Once set, this flag keeps the rise from restarting when gravity pulls y back below
            // 50.
            upwardsEnd = true;
            GetComponent<Rigidbody2D>().gravityScale = 1f;
            if (transform.position.x > -5f && !xEnd)
            {
                transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);
            } else
            {
                xEnd = true;
                // The opening is over once the rise and the drift to x = -5 have ended.
                cutSceneFinished = true;
            }
            // The z drift runs alongside the x drift and doesn't delay the Player hand-off.
            if (transform.position.z < 0.5 && !zEnd)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.1f);
            } else
            {
                zEnd = true;
            }
        }

        if (cutSceneFinished)
        {
            GetComponent<Player>().enabled = true;
        }
    }
}
