using UnityEngine;
using System.Collections;

/// <summary>
/// Chains four timed levels 1→2→3→4→1, each lasting levelTime seconds, and sets the GameManagerv3
/// level flags that choose tunnel prefabs.
/// </summary>
public class LevelManager : MonoBehaviour {
	public Material mainColour;
	public Material morph;

	int levelTime; // level time to start at
	int currentTime; // store before time gets messed with in the countdown functions
	int score; // store before time gets messed with in the countdown functions

	GameObject suitcase;
	GameObject gameManager;
	GameObject scoreManager;

	// Level display
	public float levelTotal;

	// LEVEL COLOURS
	public Color Level1;
	public Color Level2;
	public Color Level3;
	public Color Level4;

	// obstacle spawns in levels
	float currentSpawnMin;
	float currentSpawnMax;
	public float currentGameSpeed;
	bool firstRun = true;

	// sets all start variables before starting
	void Start () {
		gameManager = GameObject.Find ("GameManager");
		scoreManager = GameObject.Find ("ScoreManager");
		// Must run before StartLevels, which needs gameManager and levelTime.
		levelTime = gameManager.GetComponent<GameManagerv3>().levelTime; // find levelTime
		currentTime = levelTime; // hold time
		score = levelTime; // hold score
		UpdateScore ();
		mainColour.SetColor("_EmissionColor", Color.black);
	 }

	// STARTS COROUTINES FOR THE LEVELS
	// called by: startScreen
	public void StartLevels () {
		gameManager.GetComponent<GameManagerv3>().level1 = true;
		// levelTime must be positive. With 0, each level starts the next in the same frame and
		// never yields.
		StartCoroutine("CountdownLevel1", levelTime);
	}

	// starts coroutines
	IEnumerator CountdownLevel1(int time){
	levelTotal += 1;
	scoreManager.GetComponent<ScoreManagerv2>().addLevelScore ();
			// Logs, then decrements. Example: 30 runs 30 one-second ticks.
			while(time > 0){
				Debug.Log(time--);
				AddScore (score); //takes away from the scores
				yield return new WaitForSeconds(1);
			}
			// A negative start time skips the loop and fails this check, so the level chain stops
			// there.
			if(time == 0 && gameManager.GetComponent<GameManagerv3>().level1 == true){
				score = currentTime;
				UpdateScore ();
				gameManager.GetComponent<GameManagerv3>().level1 = false;
				gameManager.GetComponent<GameManagerv3>().level2 = true;
				Debug.Log ("LEVEL 1 COMPLETE");
				StartCoroutine("CountdownLevel2", levelTime);
			}
	}

	// lerp level colours
		public IEnumerator Level1Colour () {
			// Runs every frame, closing 1% of the gap to the target, until the fog matches or the
			// game is over. An earlier level's lerp may still be running and pulling toward its
			// own colour.
			while(RenderSettings.fogColor != Level1 && gameManager.GetComponent<GameManagerv3>().GameOver == false){
				morph.color = RenderSettings.fogColor;
				RenderSettings.fogColor = Color.Lerp (RenderSettings.fogColor, Level1, 0.01f);
				yield return null;
			}
		}

		// SECOND TIMERS in levels
	IEnumerator CountdownLevel2(int time){
	levelTotal += 1;
		scoreManager.GetComponent<ScoreManagerv2>().addLevelScore ();
		// Only on the first cycle does each of levels 2–4 take 0.5 s off both obstacle limits.
		// Example: 3–5 s becomes 2.5–4.5, then 2–4, then 1.5–3.5, and stays there. A min under 1.5
		// ends up below zero.
		if(firstRun == true){
			currentSpawnMin = gameManager.GetComponent<GameManagerv3>().obstacleSpawnMin;
			currentSpawnMax = gameManager.GetComponent<GameManagerv3>().obstacleSpawnMax;
			gameManager.GetComponent<GameManagerv3>().obstacleSpawnMin = currentSpawnMin - 0.5f;
			gameManager.GetComponent<GameManagerv3>().obstacleSpawnMax = currentSpawnMax - 0.5f;
		}
			while(time > 0){
				Debug.Log(time--);
				AddScore (score); //takes away from the score
				yield return new WaitForSeconds(1);
			}
				// score and levelTime are put back to the full level time before the next level
				// starts with levelTime.
				score = currentTime;
				UpdateScore ();
				gameManager.GetComponent<GameManagerv3>().level2 = false;
				gameManager.GetComponent<GameManagerv3>().level3 = true;
				Debug.Log ("LEVEL 2 COMPLETE");
				StartCoroutine("CountdownLevel3", levelTime);
	}
	// lerp level colours
		public IEnumerator Level2Colour () {
			while(RenderSettings.fogColor != Level2 && gameManager.GetComponent<GameManagerv3>().GameOver == false){
				RenderSettings.fogColor = Color.Lerp (RenderSettings.fogColor, Level2, 0.01f);
				yield return null;
			}
		}

	// THIRD TIMERS in levels
	IEnumerator CountdownLevel3(int time){
	levelTotal += 1;
		scoreManager.GetComponent<ScoreManagerv2>().addLevelScore ();
		if(firstRun == true){
			currentSpawnMin = gameManager.GetComponent<GameManagerv3>().obstacleSpawnMin;
			currentSpawnMax = gameManager.GetComponent<GameManagerv3>().obstacleSpawnMax;
			gameManager.GetComponent<GameManagerv3>().obstacleSpawnMin = currentSpawnMin - 0.5f;
			gameManager.GetComponent<GameManagerv3>().obstacleSpawnMax = currentSpawnMax - 0.5f;
		}
			while(time > 0){
				Debug.Log(time--);
				AddScore (score); //takes away from the score
				yield return new WaitForSeconds(1);
			}
				score = currentTime;
				UpdateScore ();
				gameManager.GetComponent<GameManagerv3>().level3 = false;
				gameManager.GetComponent<GameManagerv3>().level4 = true;
				Debug.Log ("LEVEL 3 COMPLETE");
				StartCoroutine("CountdownLevel4", levelTime);
	}
	// lerp level colours
		public IEnumerator Level3Colour () {
			while(RenderSettings.fogColor != Level3 && gameManager.GetComponent<GameManagerv3>().GameOver == false){
				RenderSettings.fogColor = Color.Lerp (RenderSettings.fogColor, Level3, 0.01f);
				yield return null;
			}
		}

	// FOURTH TIMERS in levels
	IEnumerator CountdownLevel4(int time){
	levelTotal += 1;
		scoreManager.GetComponent<ScoreManagerv2>().addLevelScore ();
		if(firstRun == true){
			currentSpawnMin = gameManager.GetComponent<GameManagerv3>().obstacleSpawnMin;
			currentSpawnMax = gameManager.GetComponent<GameManagerv3>().obstacleSpawnMax;
			gameManager.GetComponent<GameManagerv3>().obstacleSpawnMin = currentSpawnMin - 0.5f;
			gameManager.GetComponent<GameManagerv3>().obstacleSpawnMax = currentSpawnMax - 0.5f;
			firstRun = false;
		}
			while(time > 0){
				Debug.Log(time--);
				AddScore (score); //takes away from the score
				yield return new WaitForSeconds(1);
			}
				score = currentTime;
				UpdateScore ();
				gameManager.GetComponent<GameManagerv3>().level4 = false;
				gameManager.GetComponent<GameManagerv3>().level1 = true;
				Debug.Log ("LEVEL 4 COMPLETE");
				StartCoroutine("CountdownLevel1", levelTime);
	}
	// lerp level colours
		public IEnumerator Level4Colour () {
			while(RenderSettings.fogColor != Level4 && gameManager.GetComponent<GameManagerv3>().GameOver == false){
				RenderSettings.fogColor = Color.Lerp (RenderSettings.fogColor, Level4, 0.01f);
				yield return null;
			}
		}
	// SCORE updates

	public void AddScore(int newScoreValue){
		score--;
		UpdateScore();
	}

	// puts the score back to the level time set in the gameManager
	void UpdateScore(){
	levelTime = score;
	gameManager.GetComponent<GameManagerv3>().levelTime = score;
	}
}
