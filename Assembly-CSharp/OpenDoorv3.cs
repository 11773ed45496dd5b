/*
 * Slides this object toward the left or the right marker, chosen by its flags, once a
 * Player-tagged collider enters its trigger; with neither flag set it stays put.
 */
using UnityEngine;

public class OpenDoorv3 : MonoBehaviour
{
    private Vector3 leftTarget;
    private Vector3 rightTarget;
    private float gameSpeed;
    public GameObject leftPosition;
    public GameObject rightPosition;
    public bool playerOpen = false;
    public bool left;
    public bool right;

    // Use this for initialization
    void Start()
    {
        leftTarget = leftPosition.transform.localPosition;
        rightTarget = rightPosition.transform.localPosition;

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
            if (left == true)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, leftTarget, Time.deltaTime * 50.0f);
            }

            // Both moves run each step when both flags are set, the right-hand one last;
            // MoveTowards never overshoots its target.
            if (right == true)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, rightTarget, Time.deltaTime * 50.0f);
            }
        }

    }
}
