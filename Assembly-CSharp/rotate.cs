/*
 * Spins this object about its own position around each world axis whose flag is set, every frame,
 * at the cog speed read from GameManagerv3; opposite flags cancel each other.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
    private GameObject gameManager;
    public bool back;
    public bool forward;
    public bool up;
    public bool down;
    public bool left;
    public bool right;
    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.Find("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
        // Degrees this frame are cogSpeed times 1 times deltaTime: with cogSpeed 90 at 60 fps that
        // is 1.5 degrees; the component is fetched afresh each frame, so speed changes apply at
        // once.
        if (back == true)transform.RotateAround(transform.position, -Vector3.forward, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().cogSpeed * RandomNumber()));
        if (forward == true)transform.RotateAround(transform.position, Vector3.forward, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().cogSpeed * RandomNumber()));
        if (up == true)transform.RotateAround(transform.position, Vector3.up, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().cogSpeed * RandomNumber()));
        if (down == true)transform.RotateAround(transform.position, -Vector3.up, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().cogSpeed * RandomNumber()));
        if (left == true)transform.RotateAround(transform.position, Vector3.left, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().cogSpeed * RandomNumber()));
        if (right == true)transform.RotateAround(transform.position, Vector3.right, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().cogSpeed * RandomNumber()));
    }

    int RandomNumber()
    {
        System.Random r1 = new System.Random();
        // The upper bound is exclusive, so this always returns 1.
        return r1.Next(1, 2);
    }
}
