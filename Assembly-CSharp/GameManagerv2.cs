using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Runs the later game loop. It spawns tunnels, obstacles, collectibles and perks at
/// spawnPositionStart, and provides the no-obstacle and slow-motion perks.
/// </summary>
public class GameManagerv2 : MonoBehaviour {


	
	public GameObject firstTunnel;


	//PLAYER
	public GameObject Player;
	public GameObject PlayerLook;
	public float PlayerSpeed;

	//SCORING
	[Header ("*** GLOBAL ***")]
	public GameObject ScoreManager;
	
	private Vector3 spawnPosition;
	public GameObject spawnPositionStart;
	public Vector3 targetPosition;
	public GameObject targetPositionEnd;
	public float gameSpeed;
	public float destroyTime;

	//AUDIO
	[Header ("*** AUDIO ***")]
	public AudioClip slomo_In;
	public AudioClip slomo_Out;
	public GameObject wind;
	public GameObject clock;
	AudioSource  audio;

	// TUNNELS
	[Header ("*** TUNNELS ***")]
	public GameObject[] _tunnelPrefabs;


	// obstacle
	[Header ("*** OBSTACLES ***")]
	public GameObject[] _obstaclePrefabs;
	private Quaternion obstacleRotation;
	public float obstacleSpawnMin;
	public float obstacleSpawnMax;
	private float obstacleSpawntime;



	//collectible
	[Header ("*** COLLECTIBLES ***")]
	public GameObject[] _collectiblePrefabs;
	public float collectibleSpawnMin;
	public float collectibleSpawnMax;
	private float collectibleSpawntime;



	//perk
	[Header ("*** PERKS ***")]
	public GameObject[] _perkPrefabs;
	public float perkSpawnMin;
	public float perkSpawnMax;
	private float perkSpawntime;

	//values restored after a perk ends
	private float currentObstMin;
	private float currentObstMax;
	private float currentSpeed;
	private bool isNoObst;
	private bool isSlowMo;



	void Start()
	{
		audio = GetComponent<AudioSource> ();
		Cursor.visible = false;
		// Both positions are taken from scene markers once, so moving the markers later has no
		// effect.
		spawnPosition = spawnPositionStart.transform.position;
		targetPosition = targetPositionEnd.transform.position;
	}

	//START OF GAME

	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			PlayerLook.SetActive(false);
			firstTunnel.GetComponent<Movev2>().enabled = true;
			transform.localPosition = new Vector3 (0, 20, 0);
			StartCoroutine ("SpawnObstacle");
			StartCoroutine ("Spawncollectible");
			StartCoroutine ("SpawnPerk");
			Player.GetComponent<OVR_RB_Player> ().m_speed = PlayerSpeed;
			ScoreManager.GetComponent<ScoreManagerv2> ().StartScoring ();
			wind.SetActive (true);

			PlayerLook.SetActive(false);

		}
		// Each tunnel that enters this trigger causes the next tunnel to spawn at spawnPosition.
		if (col.tag == "tunnel") {
			CreateTunnelPrefab();
		}



	}



	//CREATE NEW TUNNEL
	private void CreateTunnelPrefab()
	{
		GameObject tunnel = Instantiate(_tunnelPrefabs[RandomNumberTunnel()]);
		tunnel.transform.position = spawnPosition;
	}

	//CREATE NEW OBSTACLE
	private void CreateObstaclePrefab()
	{
		GameObject obstacle = Instantiate(_obstaclePrefabs[RandomNumberObstacle()]);
		obstacle.transform.position = spawnPosition;
		obstacle.transform.localEulerAngles = new Vector3 (0, Random.Range (0, 360), 0);
	}
	//CREATE NEW collectible
	private void CreatecollectiblePrefab()
	{

		GameObject collectible = Instantiate(_collectiblePrefabs[RandomNumbercollectible()]);
		collectible.transform.position = spawnPosition;
		// Only z is kept from spawnPosition. x and y are random integers from 0 to 9.
		collectible.transform.position = new Vector3 (Random.Range (0, 10), Random.Range (0, 10), collectible.transform.position.z);
	}
	//CREATE NEW PERK
	private void CreatePerkPrefab()
	{

		GameObject perk = Instantiate(_perkPrefabs[RandomNumberPerk()]);
		perk.transform.position = spawnPosition;
		perk.transform.position = new Vector3 (Random.Range (0, 10), Random.Range (0, 10), perk.transform.position.z);
	}

	// TUNNEL RANDOMIZER
	int RandomNumberTunnel()
	{
		System.Random rnd = new System.Random();
		return rnd.Next(0,_tunnelPrefabs.Length); // creates a number between 0 and the length of the tunnel array
		
	}

	// OBSTACLE SPAWM RANDOMIZER
	int RandomNumberObstacle()
	{
		System.Random rnd = new System.Random();
		return rnd.Next(0,_obstaclePrefabs.Length); // creates a number between 0 and the length of the obstacle array
		
	}

	// collectible SPAWM RANDOMIZER
	int RandomNumbercollectible()
	{
		System.Random rnd = new System.Random();
		return rnd.Next(0,_collectiblePrefabs.Length); // creates a number between 0 and the length of the collectible array
		
	}

	// PERK SPAWM RANDOMIZER
	int RandomNumberPerk()
	{
		System.Random rnd = new System.Random();
		// The upper bound is exclusive, and an empty array makes the index throw.
		return rnd.Next(0,_perkPrefabs.Length); // creates a number between 0 and the length of the perk array
		
	}

	//SPAWN OBSTACLES
	IEnumerator SpawnObstacle()
	{
		while(true){
			obstacleSpawntime = Random.Range(obstacleSpawnMin,obstacleSpawnMax);
			yield return new WaitForSeconds(obstacleSpawntime);
			CreateObstaclePrefab();
		}
	}

	//SPAWN collectibleS
	IEnumerator Spawncollectible()
	{
		while(true){
			collectibleSpawntime = Random.Range(collectibleSpawnMin,collectibleSpawnMax);
			yield return new WaitForSeconds(collectibleSpawntime);
			CreatecollectiblePrefab();
		}
	}

	IEnumerator SpawnPerk()
	{
		while(true){
			perkSpawntime = Random.Range(perkSpawnMin,perkSpawnMax);
			yield return new WaitForSeconds(perkSpawntime);
			CreatePerkPrefab();
		}
	}



	

		/// <summary>
		/// Called by a perk. It disables obstacle spawning for about 10 seconds.
		/// </summary>
		public void noObstacles(){
			StopCoroutine ("noObst");
			StartCoroutine ("noObst");
		}

	IEnumerator noObst()
	{
		Debug.Log ("NO OBSTACLES");
		if (isNoObst == false) {
			currentObstMin = obstacleSpawnMin;
			currentObstMax = obstacleSpawnMax;
			isNoObst = true;
		}
		// The short wait comes before the override. An obstacle wait already in progress finishes
		// normally. Only the next draw picks up the 1000-second window; the restore restarts the
		// spawn loop, so that wait ends with it.
		yield return new WaitForSeconds(0.1f);
		obstacleSpawnMin = 1000;
		obstacleSpawnMax = 1000;
		yield return new WaitForSeconds(10);
		obstacleSpawnMin = currentObstMin;
		obstacleSpawnMax = currentObstMax;
		isNoObst = false;
		StopCoroutine ("SpawnObstacle");
		StartCoroutine ("SpawnObstacle");
	}

	public void slowMo(){
		StopCoroutine ("sloMo");
		StartCoroutine ("sloMo");
	}

	/// <summary>
	/// Slow motion lasts 10.5 seconds in total: 0.5 s for the intro sound, 9.5 s at gameSpeed 20,
	/// then 0.5 s for the outro before gameSpeed is restored. A second perk starts it again and
	/// keeps the speed saved by the first.
	/// </summary>
	IEnumerator sloMo()
	{
		Debug.Log ("SMOW MO");
		if (isSlowMo == false) {
			currentSpeed = gameSpeed;
			isSlowMo = true;
		}
		audio.PlayOneShot (slomo_In, 1f);
		yield return new WaitForSeconds (0.5f);
		// Lowering the pitch on the wind and clock sources makes the slowdown audible.
		wind.GetComponent<AudioSource> ().pitch = 0.3f;
		clock.GetComponent<AudioSource> ().pitch = 0.7f;
		gameSpeed = 20;
		yield return new WaitForSeconds(9.5f);
		audio.PlayOneShot (slomo_Out, 1f);
		yield return new WaitForSeconds (0.5f);
		wind.GetComponent<AudioSource> ().pitch = 1;
		clock.GetComponent<AudioSource> ().pitch = 1;
		gameSpeed = currentSpeed;
		isSlowMo = false;
	}
}
