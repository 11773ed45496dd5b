using System;
[Serializable]
public class door : UnityEngine.MonoBehaviour {
	public virtual void OnTriggerEnter(UnityEngine.Collider obj) {
		if (obj.tag == "Player") {
			// Looks up one door by tag each time, not this trigger's own object.
			var doorObj = UnityEngine.GameObject.FindWithTag("SF_Door");
			doorObj.GetComponent<UnityEngine.Animation>().Play("open");
		}

	}

	/// <summary>
	/// Leaving the zone plays "close" even if "open" is mid-animation.
	/// </summary>
	public virtual void OnTriggerExit(UnityEngine.Collider obj) {
		if (obj.tag == "Player") {
			var doorObj = UnityEngine.GameObject.FindWithTag("SF_Door");
			doorObj.GetComponent<UnityEngine.Animation>().Play("close");
		}
	}
}
