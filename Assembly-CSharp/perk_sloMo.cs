/*
 * On a Player-tagged collider entering, calls slowMo on GameManagerv3 of the object named
 * GameManager, found at Start.
 */
using UnityEngine;

public class perk_sloMo : MonoBehaviour
{
    private GameObject gameManager;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.Find("GameManager");
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            gameManager.GetComponent<GameManagerv3>().slowMo();
        }
    }
}
