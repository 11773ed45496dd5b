/*
 * Plays the "open" animation on the object tagged SF_Door when a Player-tagged collider enters
 * this trigger, and "close" when it leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class door : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider obj) {
		if (obj.tag == "Player") {
			var doorObj = GameObject.FindWithTag("SF_Door");
			doorObj.GetComponent<Animation>().Play("open");
		}

	}

	public virtual void OnTriggerExit(Collider obj) {
		if (obj.tag == "Player") {
			var doorObj = GameObject.FindWithTag("SF_Door");
			doorObj.GetComponent<Animation>().Play("close");
		}
	}
}
