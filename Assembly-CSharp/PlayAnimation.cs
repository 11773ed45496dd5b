using UnityEngine;

public class PlayAnimation : MonoBehaviour
{
    public Animation move;

    // Use this for initialization
    void Start()
    {
        // The clip name must exist on the Animation component, or nothing plays.
        move.Play("Take 001");
    }
}
