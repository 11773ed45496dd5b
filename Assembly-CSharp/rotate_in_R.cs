using UnityEngine;

/// <summary>
/// Spins around the z axis using Vector3.forward, opposite to rotate_in_L.
/// </summary>
public class rotate_in_R : MonoBehaviour {

	GameObject gameManager;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second equal gameSpeed.
		this.transform.RotateAround (this.transform.position, Vector3.forward, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().gameSpeed * RandomNumber ()));
	}

	int RandomNumber()
	{
		System.Random rnd = new System.Random();
		
		
		return rnd.Next(1,2); // always returns 1
		
	}
}
