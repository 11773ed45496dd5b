using UnityEngine;

/// <summary>
/// Spins the obstacle around its own x axis at a rate taken from the GameManager object.
/// </summary>
public class rotate_flow_B : MonoBehaviour {

	GameObject gameManager;
	// Use this for initialization
	void Start () {
		// Relies on a scene object named exactly "GameManager".
		gameManager = GameObject.Find ("GameManager");
	
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second equal gameSpeed. The component is looked up every frame.
		this.transform.RotateAround (this.transform.position,Vector3.right, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().gameSpeed * RandomNumber()));
	}

	
	int RandomNumber()
	{
		System.Random rnd = new System.Random();


		return rnd.Next(1,2); // always returns 1
		
	}
}
