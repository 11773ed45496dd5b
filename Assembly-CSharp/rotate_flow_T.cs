using UnityEngine;

/// <summary>
/// Same as rotate_flow_B, but turning the opposite way around Vector3.left.
/// </summary>
public class rotate_flow_T : MonoBehaviour {
	
	GameObject gameManager;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager");
		
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second equal gameSpeed, in the opposite direction to rotate_flow_B.
		this.transform.RotateAround (this.transform.position,Vector3.left, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().gameSpeed * RandomNumber()));
	}
	
	
	int RandomNumber()
	{
		System.Random rnd = new System.Random();
		
		
		return rnd.Next(1,2); // always returns 1
		
	}
}
