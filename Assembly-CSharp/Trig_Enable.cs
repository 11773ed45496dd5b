/*
 * Hides the target at Start, then shows it for good when a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Trig_Enable : MonoBehaviour
{
    public GameObject objectToEnable;

    // Deactivate at start
    void Start()
    {
        objectToEnable.SetActive(false);
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            objectToEnable.SetActive(true);
        }
    }
}
