using UnityEngine;

/// <summary>
/// Keeps the camera background equal to the fog colour so the far clip edge blends into the fog.
/// </summary>
public class CameraColour : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Camera.main.backgroundColor = RenderSettings.fogColor;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Repeated every frame so fog colour changes made at runtime are followed.
		Camera.main.backgroundColor = RenderSettings.fogColor;
	}
}
