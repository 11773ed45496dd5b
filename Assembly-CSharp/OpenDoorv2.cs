/*
 * Slides two door objects together toward their own marker positions after a Player-tagged
 * collider enters this trigger, moving both in each physics step until they reach the markers.
 */
using UnityEngine;

public class OpenDoorv2 : MonoBehaviour
{
    private Vector3 leftTarget;
    private Vector3 rightTarget;
    private float gameSpeed;
    public GameObject leftPosition;
    public GameObject rightPosition;
    public bool playerOpen = false;
    public GameObject leftDoor;
    public GameObject rightDoor;

    // Use this for initialization
    void Start()
    {
        // Marker local positions are used as the doors' local targets, so each marker should share
        // its door's parent.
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
            leftDoor.transform.localPosition = Vector3.MoveTowards(leftDoor.transform.localPosition, leftTarget, Time.deltaTime * 50.0f);
            rightDoor.transform.localPosition = Vector3.MoveTowards(rightDoor.transform.localPosition, rightTarget, Time.deltaTime * 50.0f);
        }

    }
}
