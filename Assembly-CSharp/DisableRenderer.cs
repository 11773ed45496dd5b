using UnityEngine;

/// <summary>
/// Hides the object at start. Only drawing is switched off, and the GameObject and its colliders
/// stay active.
/// </summary>
public class DisableRenderer : MonoBehaviour {

	// Use this for initialization
	void Start () {

		GetComponent<Renderer> ().enabled = false;
	}
	

}
