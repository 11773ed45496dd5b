/*
 * Slides this object toward a marker's local position, read once at Start, after a Player-tagged
 * collider enters its trigger; nothing resets the flag, so it stays open.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour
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

        if (Col.tag == "Player")
        {

            playerOpen = true;

        }

    }
    void FixedUpdate()
    {


        if (playerOpen == true)
        {

            transform.localPosition = Vector3.MoveTowards(transform.localPosition, gameTarget, Time.deltaTime * 50.0f);
        }

    }
}
