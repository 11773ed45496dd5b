/*
 * On a Player-tagged collider entering, calls noObstacles on GameManagerv3 of the object named
 * GameManager, looked up at Start.
 */
using UnityEngine;

public class perk_noObst : MonoBehaviour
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
            gameManager.GetComponent<GameManagerv3>().noObstacles();
        }
    }
}
