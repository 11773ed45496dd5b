/*
 * Waits seven seconds after the scene starts, then loads Scene_20.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadGame : MonoBehaviour {
	void Start () {
		StartCoroutine("loadGame");
	}

	IEnumerator loadGame () {
		yield return new WaitForSeconds(7);
		SceneManager.LoadScene("Scene_20");
	}

}
