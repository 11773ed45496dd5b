/*
 * Slides this object toward the GameManager's target point, which is read once at start. It
 * re-reads gameSpeed after every physics step.
 */
using UnityEngine;

public class Movev2 : MonoBehaviour {
	GameObject gameManager;
	Vector3 gameManagerTarget;
	float gameManagerSpeed;

	void Start(){
	gameManager = GameObject.Find ("GameManager");
		gameManagerTarget = gameManager.GetComponent<GameManagerv3>().targetPosition;
		gameManagerSpeed = gameManager.GetComponent<GameManagerv3>().gameSpeed;
	}

	void FixedUpdate () {
			// At speed 20 and 0.02 s steps, each step moves 0.4 units.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, gameManagerTarget, Time.deltaTime * gameManagerSpeed);	// moves this gameObject forward
			gameManagerSpeed = gameManager.GetComponent<GameManagerv3>().gameSpeed;
	}
}
