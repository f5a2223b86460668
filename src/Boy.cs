using UnityEngine;

public class Boy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The sprite is mirrored from the first frame, so the boy faces the other way.
        GetComponent<SpriteRenderer>().flipX = true; 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
