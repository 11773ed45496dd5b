using UnityEngine;

/// <summary>
/// Spins around the local z axis using Vector3.back, opposite to rotate_in_R.
/// </summary>
public class rotate_in_L : MonoBehaviour {

	GameObject gameManager;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second equal gameSpeed.
		this.transform.RotateAround (this.transform.position, Vector3.back, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().gameSpeed * RandomNumber ()));
	}
	
	int RandomNumber()
	{
		System.Random rnd = new System.Random();
		
		
		return rnd.Next(1,2); // always returns 1
		
	}
}
