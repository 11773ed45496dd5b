using UnityEngine;

/// <summary>
/// Plays a random whoosh when the player passes, while slowly raising the volume.
/// </summary>
public class Woosh : MonoBehaviour {

	// Use this for initialization
	AudioSource audio1;
	public AudioClip[] wooshAudios;

	void Start () {
		audio1 = GetComponent<AudioSource> ();
	}

	
	private void OnTriggerEnter(Collider col)
	{
			if (col.tag == "Player") {
				// PlayOneShot lets clips overlap instead of cutting each other off.
				audio1.PlayOneShot (wooshAudios [RandomNumberWoosh ()], 1f);
			}
		

		
	}

	//WOOSH RANDOMIZER
	int RandomNumberWoosh()
	{
		System.Random rnd = new System.Random();
		return rnd.Next(0,wooshAudios.Length); // creates a number between 0 and the length of the audio clip array
		
	}

	void Update(){
		// AudioSource clamps volume to 1, so this fades in at 0.1 per second, reaching full volume
		// after about 10 s from 0.
		audio1.volume += 0.1f * Time.deltaTime;
	}
}
