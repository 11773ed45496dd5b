// Stand-in for OVR_RB_Player, the VR rig's player controller, an outside script: it moves its player
// along the main camera's gaze at m_speed units a second.
using UnityEngine;

public class OVR_RB_Player : MonoBehaviour {
	public float m_speed;

	void FixedUpdate () {
		transform.position += Camera.main.transform.forward * m_speed * Time.deltaTime;
	}
}
