/*
 * Turns this object with the mouse, but only when running in the editor.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {
	public float speed = 200;
	public bool x = true;
	public bool y = true;
	public bool inverted;
	bool isEditor;

	void Start () {
			isEditor = Application.isEditor;
	}

	void Update () {
		if( isEditor == false){return;}
		float horizontal = Input.GetAxis("Mouse X");
		float vertical = Input.GetAxis("Mouse Y");
		horizontal = inverted == true ? -horizontal : horizontal; // ternary operator
		// When not inverted, mouse Y is negated, so moving the mouse up lowers the x angle and
		// tilts the view up.
		vertical = inverted == true ? vertical : -vertical; // ternary operator
		
		Vector3 rotation = transform.localEulerAngles;
		// At speed 200 and 0.02 s per frame, one axis unit turns 4 degrees.
		rotation.x += x == true ? vertical * speed * Time.deltaTime : 0;
		rotation.y += y == true ? horizontal * speed * Time.deltaTime : 0;
		transform.localEulerAngles = rotation;
	}
}
