/*
 * Shows LevelManager's count of levels reached, read once at start.
 */
using UnityEngine;

public class LevelDisplay : MonoBehaviour {
	public TextMesh levelDisplay;
	GameObject levelManager;

	void Start () {
	levelManager = GameObject.Find ("LevelManager");
		levelDisplay.text = levelManager.GetComponent<LevelManager>().levelTotal.ToString();
	}
}
