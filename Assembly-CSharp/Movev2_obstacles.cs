/*
 * Moves obstacles toward the GameManager's target at one and a half times gameSpeed, re-read after
 * every physics step.
 */
using UnityEngine;

public class Movev2_obstacles : MonoBehaviour {
	GameObject gameManager;
	Vector3 gameManagerTarget;
	float gameManagerSpeed;

	void Start(){
	gameManager = GameObject.Find ("GameManager");
		gameManagerTarget = gameManager.GetComponent<GameManagerv3>().targetPosition;
		gameManagerSpeed = gameManager.GetComponent<GameManagerv3>().gameSpeed;
	}

	void FixedUpdate () {
			// At gameSpeed 20 this is 30 units per second, or 0.6 units per 0.02 s step.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, gameManagerTarget, Time.deltaTime * (gameManagerSpeed * 1.5f));	// moves this gameObject forward - obstacles move faster
			gameManagerSpeed = gameManager.GetComponent<GameManagerv3>().gameSpeed;
	}
}
