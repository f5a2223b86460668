using UnityEngine;

public class throwTeddy : MonoBehaviour
{
    private float time;
    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        // Sets riseUp on every frame between 3 and 3.5 seconds after start. time keeps counting
        // afterwards.
        if (time > 3.0f && time < 3.5) 
        {
            GetComponent<Animator>().SetTrigger("riseUp");
        }

    }
    void OnCollisionEnter() 
    {
        
    }

}
