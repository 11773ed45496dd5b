/*
 * Loads saved distance and present records from PlayerPrefs and shows them on four TextMesh
 * labels. Once StartScoring is called, score rises by one each second, and AddScorePresent counts
 * presents. OnDisable saves this run's values as the last ones and replaces a record only when the
 * new value beats the one loaded at Start.
 */
using UnityEngine;
using System.Collections;

public class ScoreManager : MonoBehaviour {

	public int timertime;
	public int presentsScore;

	public TextMesh lastScoreText;
	public TextMesh highScoreText;
	public TextMesh lastPresentsScoreText;
	public TextMesh highPresentsScoreText;
	
	public int score;
	public int highScore;
	public int lastScore;

	public int presentsScorePlayer;
	public int highPresentsScorePlayer;

	GameObject suitcase;

	private string highScoreKey = "HighScore";
	private string lastScoreKey = "LastScore";
	private string presentScoreKey = "presentsScore";
	private string highPresentScoreKey = "highPresentsScore";
	
	// Use this for initialization
	void Start () {
		
		highScore = PlayerPrefs.GetInt (highScoreKey, 0);
		lastScore = PlayerPrefs.GetInt (lastScoreKey, 0);
		presentsScorePlayer = PlayerPrefs.GetInt (presentScoreKey, 0);
		highPresentsScorePlayer = PlayerPrefs.GetInt (highPresentScoreKey, 0);
		// Score starts from the inspector value timertime, not zero.
		score = timertime;
		
		highScoreText.text = "Max Distance: " + highScore.ToString() + "m";
		lastScoreText.text = "Last Distance: " + lastScore.ToString() + "m";
		highPresentsScoreText.text = highPresentsScorePlayer.ToString ();
		lastPresentsScoreText.text = presentsScorePlayer.ToString ();
	}
	
	public void StartScoring (){
		StartCoroutine ("Countdown");
	}
	
	IEnumerator Countdown() {
		while (true) {
			AddScore ();// increment the score
			// WaitForSeconds uses scaled time, so at timeScale 2 the score rises by two each real
			// second.
			yield return new WaitForSeconds (1);
		}
	}

	public void AddScore()
	{
			score ++;

	}
	public void AddScorePresent()
	{
		presentsScore ++;
		
	}
	
	//FOR SAVE AND LPAD SCORES
	public void OnDisable()
	{
		PlayerPrefs.SetInt(lastScoreKey, score);
		PlayerPrefs.SetInt(presentScoreKey, presentsScore);
		PlayerPrefs.Save();

		if (score > highScore)
		{
			PlayerPrefs.SetInt(highScoreKey, score);
			PlayerPrefs.Save();
		}

		if (presentsScore > highPresentsScorePlayer)
		{
			PlayerPrefs.SetInt(highPresentScoreKey, presentsScore);
			PlayerPrefs.Save();
		}
	}
}
