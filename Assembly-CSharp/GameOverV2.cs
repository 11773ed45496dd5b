/*
 * Ends a run when the player hits this trigger. It marks the game over and halts LevelManager's
 * countdowns and colour fades. It then eases the game and cog speeds toward zero frame by frame
 * while telling GameManagerv3 the player is dead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameOverV2 : MonoBehaviour {
	GameObject gameManager;
	GameObject levelManager;
	float currentGameSpeed; // gameSpeed value from the gameManager

	void Start () {
		gameManager = GameObject.Find("GameManager");
		levelManager = GameObject.Find("LevelManager");
	}
	void OnTriggerEnter (Collider col) {
		// The GameOver flag keeps a second hit from starting another slow-down.
		if(col.tag == "Player" && gameManager.GetComponent<GameManagerv3>().GameOver == false){
			StartCoroutine ("stop");
		}
	}

	IEnumerator stop () {

		gameManager.GetComponent<GameManagerv3>().GameOver = true;
		levelManager.GetComponent<LevelManager>().StopAllCoroutines ();
		currentGameSpeed = gameManager.GetComponent<GameManagerv3>().gameSpeed; // set curretspeed variable 
		while(gameManager.GetComponent<GameManagerv3>().gameSpeed > 0.01){
			Debug.Log ("SLOW DOWN");
			// Each frame keeps 99% of the previous speed, so 20 becomes 19.8, then 19.602. The
			// loop ends once the speed is 0.01 or below.
			gameManager.GetComponent<GameManagerv3>().gameSpeed = Mathf.Lerp (currentGameSpeed, 0, 0.01f); // lerp gameManager's gameSpeed
			currentGameSpeed = gameManager.GetComponent<GameManagerv3>().gameSpeed; // every update let currentGameSpeed take the new gameSpeed value.
			gameManager.GetComponent<GameManagerv3>().cogSpeed = Mathf.Lerp (gameManager.GetComponent<GameManagerv3>().cogSpeed, 0, 0.01f); // lerp gameManager's cogSpeed
			gameManager.GetComponent<GameManagerv3>().dead ();
			yield return null;
		}
		
	}


}
