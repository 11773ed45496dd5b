/*
 * Plays the door sound and sets the open flag on both door halves when a Player-tagged collider
 * enters this trigger; the halves then slide themselves.
 */
using UnityEngine;

public class OpenDoor_ena : MonoBehaviour
{
    public GameObject leftDoor;
    public GameObject rightDoor;
    public AudioClip doorSound;
    private AudioSource audio1;


    // Use this for initialization
    void Start()
    {
        audio1 = GetComponent<AudioSource>();

    }

    void OnTriggerEnter(Collider Col)
    {

        if (Col.tag == "Player")
        {
            audio1.PlayOneShot(doorSound, 1f);
            leftDoor.GetComponent<openDoorLeft>().playerOpen = true;
            rightDoor.GetComponent<openDoorRight>().playerOpen = true;

        }

    }
   
}
