/*
 * Slides this door half toward a marker's local position once the Player enters its trigger or
 * OpenDoor_ena sets its flag.
 */
using UnityEngine;

public class openDoorLeft : MonoBehaviour
{
    private Vector3 gameTarget;
    private float gameSpeed;
    public GameObject targetPosition;
    public bool playerOpen = false;
    

    // Use this for initialization
    void Start()
    {
        gameTarget = targetPosition.transform.localPosition;
        
    }

    void OnTriggerEnter(Collider Col)
    {

        if(Col.tag == "Player")
        {
            
            playerOpen = true;
            

        }

    }
    void FixedUpdate()
    {

        
        if (playerOpen == true)
        {

            // Inside FixedUpdate deltaTime is the fixed step, so at the default 0.02 s this moves
            // at most 1 unit per step.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, gameTarget, Time.deltaTime * 50.0f);//slowly open door
        }

    }
}
