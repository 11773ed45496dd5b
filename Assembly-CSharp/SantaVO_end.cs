using UnityEngine;

/// <summary>
/// Plays one random Santa voice clip when the object starts.
/// </summary>
public class SantaVO_end : MonoBehaviour {

	AudioSource audio1;
	public AudioClip[] santaAudios;
	// Use this for initialization
	void Start () {

		audio1 = GetComponent<AudioSource> ();

		playSantaAudio ();
	}

	//AUDIO RANDOMIZER
	int RandomNumberAudio()
	{
		System.Random rnd = new System.Random();
		// The index is 0..Length-1. An empty clip array makes the lookup throw.
		return rnd.Next(0,santaAudios.Length); // creates a number between 0 and the length of the audio clip array
		
	}

	private void playSantaAudio(){
		audio1.PlayOneShot (santaAudios [RandomNumberAudio ()], 1f);
	}
}
