using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handles the player's contacts: death on obstacles, whoosh sounds, and present pickups.
/// </summary>
public class DeathScript : MonoBehaviour {
	// LEVEL DESIGN: OBSTACLES & ENEMES
	public GameObject GameManager; // FOR MENUING
	
	//STATS
	public GameObject ScoreManager;
	
	//AUDIO
	public AudioClip deathAudio;
	public AudioClip popAudio;
	AudioSource audio1;
	public AudioClip[] wooshAudios;
	public AudioClip[] santaAudios;
	
	// Use this for initialization
	void Start () {
		
		audio1 = GetComponent<AudioSource> ();
	}
	
	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "obstacle") {
			// Time.timeScale carries across scene loads, so it is reset before leaving, or the
			// GameOver scene would run sped up.
			Time.timeScale = 1;
			SceneManager.LoadScene ("GameOver");
		}

		if (col.tag == "woosh") {

			audio1.PlayOneShot (wooshAudios [RandomNumberWoosh ()], 1f);
		}

		if (col.tag == "present") {
			ScoreManager.GetComponent<ScoreManager> ().AddScorePresent();
			// Both one-shots overlap, with the voice and the pop playing together.
			audio1.PlayOneShot (santaAudios [RandomNumberSanta ()], 1f);
			audio1.PlayOneShot (popAudio, 1f);
			// Destroying the present prevents it from being counted twice.
			Destroy (col.gameObject);
		}
		
	}

	int RandomNumberSanta()
	{
		System.Random rnd = new System.Random();
		// The index is 0..Length-1. An empty array throws on indexing.
		return rnd.Next(0,santaAudios.Length); // creates a number between 0 and the length of the audio clip array
		
	}
	int RandomNumberWoosh()
	{
		System.Random rnd = new System.Random();
		return rnd.Next(0,wooshAudios.Length); // creates a number between 0 and the length of the audio clip array
		
	}
	
	
}
