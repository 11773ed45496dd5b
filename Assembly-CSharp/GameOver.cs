/*
 * Shows the saved distance of the last run and, reloadTime seconds after anything enters this
 * trigger, loads the play scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {
	public TextMesh lastScoreText;
	public float reloadTime;
	public int lastScore;
	string lastScoreKey = "LastScore";  // tie into score manager for game pref

	void Start () {
		// Uses 0 when no score has been saved yet.
		lastScore = PlayerPrefs.GetInt(lastScoreKey, 0);
		lastScoreText.text = "Distance:" + lastScore.ToString() + "m";
		}

	void OnTriggerEnter () {
		StartCoroutine ("newLevel");
	}

	IEnumerator newLevel () {
		yield return new WaitForSeconds(reloadTime);
		SceneManager.LoadScene("Scene_06");
	}
}
