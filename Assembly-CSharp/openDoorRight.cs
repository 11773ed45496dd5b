/*
 * Moves this door half toward its marker's local position after the Player enters its trigger or
 * OpenDoor_ena sets its flag.
 */
using UnityEngine;

public class openDoorRight : MonoBehaviour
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

        
        // The flag is never cleared, so the half keeps moving until it reaches the marker.
        if (playerOpen == true)
        {

            transform.localPosition = Vector3.MoveTowards(transform.localPosition, gameTarget, Time.deltaTime * 50.0f);
        }

    }
}
