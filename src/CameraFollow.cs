using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject player;       //Public variable to store a reference to the player game object

    public Vector3 offset;         //Variable to store the offset distance between the player and camera
    public bool triggered;

    string location;

    float currentX;
    float roomX;
    float gardenX;

    int cameraStep;
    private int cameraMoveTime = 25;

    // Use this for initialization
    void Start()
    {
        // The offset comes from the scene layout at start. Only x is clamped below; y and z follow
        // the player directly.
        offset = transform.position - player.transform.position;

        location = "garden";
    }

    // FixedUpdate is called at a fixed physics interval
    void FixedUpdate()
    {
        // set offset bounds for garden when apropraite
        string currLocation = location;

        // Between -3.4 and -2.5 the location keeps its old value, so small moves near the doorway
        // don't flip the camera back and forth.
        if (player.transform.position.x < -3.4f){
                currLocation = "garden";
            } else if (player.transform.position.x > -2.5f) {
                currLocation = "room";
            }

        if (currLocation != location){
            location = currLocation;
            // Any change of location restarts the 25-step blend.
            cameraStep = cameraMoveTime;
        }

        float intendedX = 0;

        if (location == "garden"){
            // Each location has its own x range, garden -12..-4 and room -2..20.
            intendedX = Mathf.Clamp(player.transform.position.x+offset.x, -12, -4);
        } else {
            intendedX = Mathf.Clamp(player.transform.position.x+offset.x, -2, 20);
        }        
        // calculating actual position for smooth scene transition
        if (cameraStep > 0){cameraStep--;}
        // The factor rises from 1/25 on the first step after a switch (25-24)/25 up to 1. Once
        // cameraStep is 0 the camera sits on intendedX.
        float cameraX = Mathf.Lerp(transform.position.x, intendedX, (float) (cameraMoveTime - cameraStep)/cameraMoveTime);

        transform.position = new Vector3(cameraX, player.transform.position.y + offset.y, player.transform.position.z + offset.z);
        
    }
}
