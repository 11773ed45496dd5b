using UnityEngine;

/// <summary>
/// A slower spin, read from GameManagerv3. With gameSpeed 20, for example, it turns 6 degrees per
/// second.
/// </summary>
public class rotate_in_R_testBig : MonoBehaviour {
	
	GameObject gameManager;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		// The fixed 0.3 factor is used here, so RandomNumber is not called.
		this.transform.RotateAround (this.transform.position, Vector3.back, Time.deltaTime * (gameManager.GetComponent<GameManagerv3>().gameSpeed * 0.3f));
	}
	
	int RandomNumber()
	{
		System.Random rnd = new System.Random();
		
		
		return rnd.Next(1,2); // always returns 1
		
	}
}
