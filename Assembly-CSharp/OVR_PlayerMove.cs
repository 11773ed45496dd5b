/*
 * Holding the left button moves the character along the camera's forward direction and turns the
 * body to face the same way. A press made while the mouse moves left reverses the motion.
 */
using UnityEngine;

public class OVR_PlayerMove : MonoBehaviour {
	private CharacterController controller;
	private Transform head;
	private Transform body;

	[SerializeField]
	private float velocity = 5;
	private int direction = 100;
	
	void Start () {
		controller = GetComponent<CharacterController>();
		
		head = Camera.main.transform;
		
		body = transform.Find("Body");
	}
	
	void Update () {
		if (Input.GetMouseButton(0))
		{
			// On the press frame this runs before direction is set below, so it still uses the
			// previous value.
			controller.SimpleMove(head.transform.forward * velocity * direction * Time.deltaTime);

			body.transform.rotation = Quaternion.Euler(new Vector3(0, head.transform.eulerAngles.y, 0)); 
		}
		else if (Input.GetMouseButtonUp(0) && direction == -100)
		{
			direction = 100;
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			if (Input.GetAxisRaw("Mouse X") < 0)
			{
				direction = -100;
			}
			else
			{
				direction = 100;
			}
		}
	}
}
