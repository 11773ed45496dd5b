using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Central game state. The tunnel triggers on this object spawn the next tunnel, and gameSpeed is
/// read every physics step by the Movev2 movers, so changing it here changes tunnel and obstacle
/// speed at once.
/// </summary>
public class GameManagerv3 : MonoBehaviour {
	[Header("*** DEV TOOLS ***")]
	public bool autoStart;
	public int levelTime; // time at start of game	
	public bool level1, level2, level3, level4; 	// LEVEL CHECKS
	public bool collectibles, perks, obstacles;
	public bool GameOver;

	[Header("*** GLOBAL ***")]
	public GameObject playerCamera;
	public GameObject Player;
	public GameObject GameOverCopy;
	public float PlayerSpeed;
	public GameObject LevelManager;
	public GameObject ScoreManager;
	public Material mainColour;
	public Material mainColour_T;
	public float gameSpeed; // tunnel forward speed
	public float cogSpeed; // cog spin speed
	public GameObject firstTunnel;
	Vector3 spawnPosition;
	public GameObject spawnPositionStart;
	public Vector3 targetPosition;
	public GameObject targetPositionEnd;
	

	[Header("*** AUDIO ***")]
	// AUDIO
	public AudioClip slomo_In;
	public AudioClip slomo_Out;
	public AudioClip impact;
	public AudioClip perkNoObstacles;
	public GameObject clock;
	public GameObject music;
	AudioSource audio;

	// TUNNELS
	[Header("*** TUNNELS ***")]
	// PREFABS
	public GameObject[] _tunnelPrefabsL1;
	public GameObject[] _tunnelPrefabsL2;
	public GameObject[] _tunnelPrefabsL3;
	public GameObject[] _tunnelPrefabsL4;

	[Header("*** DOORS ***")]
	// DOORS
	public GameObject _doorPrefab;
	bool firstTunnel1 = true;
	bool firstTunnel2 = true;
	bool firstTunnel3 = true;
	bool firstTunnel4 = true;

	[Header("*** OBSTACLES ***")]
	// OBSTACLES
	public GameObject[] _obstaclePrefabs;
	Quaternion obstacleRotation;
	public float obstacleSpawnMin;   // min spawntime limit
	public float obstacleSpawnMax;   // max spawntime limit
	float obstacleSpawntime; // actual spawntime

	[Header("*** COLLECTIBLES ***")]
	// COLLECTIBLES
	public GameObject[] _collectiblePrefabs;
	public float collectibleSpawnMin;   // min spawntime limit
	public float collectibleSpawnMax;   // max spawntime limit
	float collectibleSpawntime; // actual spawntime

	[Header("*** PERKS ***")]
	// PERKS
	public GameObject[] _perkPrefabs;
	public float perkSpawnMin;   // min spawntime limit
	public float perkSpawnMax;   // max spawntime limit
	float perkSpawntime; // actual spawntime

	// LEVELS
	bool hasDoneT1, hasDoneT2, hasDoneT3, hasDoneT4;

	//DEAD
	bool isDead;

	// SLOW MO
	float currentSpeed;
	float currentCogSpeed;
	bool isSlowMo;

	void Start () {
		
		// With autoStart, StartGame runs before audio and the spawn positions are assigned. This
		// only works because each spawn coroutine waits before it first reads spawnPosition.
		if(autoStart == true){
			StartGame();
		}
		audio = GetComponent<AudioSource>();
		Cursor.visible = false;
		// Start positions
		spawnPosition = spawnPositionStart.transform.position;
		targetPosition = targetPositionEnd.transform.position;
	}

	//TUNNEL SPAWNER - when tunnels hit triggers
	void OnTriggerEnter(Collider col){
		// Every tunnel hit spawns the next tunnel. Colour and speed change only on the first hit
		// of a new tag; each tag clears the previous tag's flag, so the cycle can repeat. Example:
		// gameSpeed 10 becomes 12, 14, 16, 18, then 20 on returning to tunnel1, with no upper
		// limit.
		if(col.tag == "tunnel1"){
			CreateTunnelPrefab();
			// level tracker and score system
			if(hasDoneT1 == false){
				LevelManager.GetComponent<LevelManager>().StartCoroutine("Level1Colour");
				gameSpeed += 2;
				hasDoneT1 = true;
				hasDoneT4 = false;

			   }//if
		   }  //if not
		if(col.tag =="tunnel2"){
			CreateTunnelPrefab();
			// level tracker and score system
			if(hasDoneT2 == false){
				LevelManager.GetComponent<LevelManager>().StartCoroutine("Level2Colour");
				gameSpeed += 2;
				hasDoneT2 = true;
				hasDoneT1 = false;

			   }//if
		   }  //if not
		if(col.tag == "tunnel3"){
			CreateTunnelPrefab();
			// level tracker and score system
			if(hasDoneT3 == false){
				LevelManager.GetComponent<LevelManager>().StartCoroutine("Level3Colour");
				gameSpeed += 2;
				hasDoneT3 = true;
				hasDoneT2 = false;

			   }//if
		   }  //if not
		if(col.tag == "tunnel4"){
			CreateTunnelPrefab();
			// level tracker and score system
			if(hasDoneT4 == false){
				LevelManager.GetComponent<LevelManager>().StartCoroutine("Level4Colour");
				gameSpeed += 2;
				hasDoneT4 = true;
				hasDoneT3 = false;

			   }//if
		   }  //if not
	  }//OnTriggerEnter


	// called by: startScreen
	public void StartGame () {
		Debug.Log("GAME STARTED");
		// The first tunnel stays still until the game starts.
		firstTunnel.GetComponent<Movev2>().enabled = true; // moves first tunnel
		transform.localPosition = new Vector3(0,20,0);// sets this gameObject at 0,20,0

		// starts coroutine depending on wher is checked in inspector
		if(obstacles == true){StartCoroutine("SpawnObstacle");}	// called to start spawning the prefabs
		if(collectibles == true){StartCoroutine("Spawncollectible");}
		if(perks == true){StartCoroutine("SpawnPerk");}

		// LevelManager.Start must already have run, since StartLevels uses the references it finds
		// there.
		Player.GetComponent<OVR_RB_Player>().m_speed = PlayerSpeed;
		ScoreManager.GetComponent<ScoreManagerv2>().StartScoring();
		LevelManager.GetComponent<LevelManager>().StartLevels();
	}


	/// <summary>
	/// The level flags set by LevelManager choose the prefab array. With no flag set nothing
	/// spawns, and with two set two tunnels overlap at spawnPosition. The first tunnel of each
	/// level also gets a door 150 units back along z. Each level re-arms the next level's door
	/// flag, and level4 re-arms level1's, so a door appears once per pass through a level.
	/// </summary>
	void CreateTunnelPrefab () {
		// create tunnel and door if first tunnel
		if(level1 == true){
		if(firstTunnel1 == true){ firstTunnel1 = false; 	firstTunnel2 = true;
			// doors
			GameObject doorPrefab = Instantiate(_doorPrefab);
			doorPrefab.transform.position = spawnPosition + new Vector3(0,0,-150); 
		}
			GameObject tunnelPrefab = Instantiate(_tunnelPrefabsL1[RandomNumberTunnelL1()]);
			tunnelPrefab.transform.position = spawnPosition;
		}
		if(level2 == true){
		if(firstTunnel2 == true ){ firstTunnel2 = false; 	firstTunnel3 = true;
			// doors
			GameObject doorPrefab = Instantiate(_doorPrefab);
			doorPrefab.transform.position = spawnPosition + new Vector3(0,0,-150);  
		}
			GameObject tunnelPrefab = Instantiate(_tunnelPrefabsL2[RandomNumberTunnelL2()]);
			tunnelPrefab.transform.position = spawnPosition;
		}
		if(level3 == true){
		if(firstTunnel3 == true){ firstTunnel3 = false; 	firstTunnel4 = true;
			// doors
			GameObject doorPrefab = Instantiate(_doorPrefab);
			doorPrefab.transform.position = spawnPosition + new Vector3(0,0,-150);  
		}
			GameObject tunnelPrefab = Instantiate(_tunnelPrefabsL3[RandomNumberTunnelL3()]);
			tunnelPrefab.transform.position = spawnPosition;
		}
		if(level4 == true){
		if(firstTunnel4 == true){ firstTunnel4 = false; 	firstTunnel1 = true;
			GameObject doorPrefab = Instantiate(_doorPrefab);
			doorPrefab.transform.position = spawnPosition + new Vector3(0,0,-150);  
		}
			GameObject tunnelPrefab = Instantiate(_tunnelPrefabsL4[RandomNumberTunnelL4()]);
			tunnelPrefab.transform.position = spawnPosition;
		}
	}

	void CreateObstaclePrefab () {
		// z comes from spawnPosition; the integer Random.Range excludes its max, so x and y fall
		// in -20..19. Collectibles use 0..9 and perks use -10..9.
		GameObject obstaclePrefab = Instantiate(_obstaclePrefabs[RandomNumberObstacle()]);
		obstaclePrefab.transform.position = spawnPosition;
		obstaclePrefab.transform.position = new Vector3(Random.Range(-20, 20), Random.Range(-20, 20), obstaclePrefab.transform.position.z);// sets the position of the obstacle/collectible
	}

	void CreatecollectiblePrefab () {
		GameObject collectiblePrefab = Instantiate(_collectiblePrefabs[RandomNumbercollectible()]);
		collectiblePrefab.transform.position = spawnPosition;
		collectiblePrefab.transform.position = new Vector3(Random.Range(0, 10), Random.Range(0, 10), collectiblePrefab.transform.position.z);// sets the position of the obstacle/collectible
	}
	void CreatePerkPrefab () {
		GameObject perkPrefab = Instantiate(_perkPrefabs[RandomNumberPerk()]);
		perkPrefab.transform.position = spawnPosition;
		perkPrefab.transform.position = new Vector3(Random.Range(-10, 10), Random.Range(-10, 10), perkPrefab.transform.position.z);// sets the position of the obstacle/collectible
	}
	// RANDOM NUMBER
	int RandomNumberTunnelL1(){
		// Returns an index from 0 to Length-1. An empty array gives 0, and indexing it throws.
		System.Random rnd1 = new System.Random();
		return rnd1.Next(0, _tunnelPrefabsL1.Length);
	}
	int RandomNumberTunnelL2(){
		System.Random rnd2 = new System.Random();
		return rnd2.Next(0, _tunnelPrefabsL2.Length);
	}
	int RandomNumberTunnelL3(){
		System.Random rnd3 = new System.Random();
		return rnd3.Next(0, _tunnelPrefabsL3.Length);
	}
	int RandomNumberTunnelL4(){
		System.Random rnd4 = new System.Random();
		return rnd4.Next(0, _tunnelPrefabsL4.Length);
	}
	int RandomNumberObstacle(){
		System.Random rndObstacle = new System.Random();
		return rndObstacle.Next(0, _obstaclePrefabs.Length);
	}
	int RandomNumbercollectible(){
		System.Random rndcollectible = new System.Random();
		return rndcollectible.Next(0, _collectiblePrefabs.Length);
	}
	int RandomNumberPerk(){
		System.Random rndPerk = new System.Random();
		return rndPerk.Next(0, _perkPrefabs.Length);
	}

	// CREATES OBSTACLE AFTER A RANDOM SPAWNTIME
	IEnumerator SpawnObstacle () {
		while(true){
			// The float Random.Range includes both ends. Example: min 2, max 4 gives a wait of 2–4
			// s.
			obstacleSpawntime = Random.Range(obstacleSpawnMin, obstacleSpawnMax); // generates the spawntime based of min and max
			yield return new WaitForSeconds(obstacleSpawntime);
			CreateObstaclePrefab(); // this fires the event after the spawntime
		}
	}
	IEnumerator Spawncollectible () {
		while(true){
			collectibleSpawntime = Random.Range(collectibleSpawnMin, collectibleSpawnMax); // generates the spawntime based of min and max
			yield return new WaitForSeconds(collectibleSpawntime);
			CreatecollectiblePrefab(); // this fires the event after the spawntime
		}
	}
	IEnumerator SpawnPerk () {
		while(true){
			perkSpawntime = Random.Range(perkSpawnMin, perkSpawnMax); // generates the spawntime based of min and max
			yield return new WaitForSeconds(perkSpawntime);
			CreatePerkPrefab(); // this fires the event after the spawntime
		}
	}

	/// <summary>
	/// GameOverV2 calls this every frame while it slows the game; only the first call runs deadPlayer.
	/// </summary>
	public void dead () {
		if(isDead == false){StartCoroutine("deadPlayer");}
	}
		IEnumerator deadPlayer () {
			audio.PlayOneShot(impact, 1f);
			isDead = true;
			RenderSettings.fogColor = Color.gray;
			GameOverCopy.SetActive(true);
			StartCoroutine("musicFade");
			Debug.Log ("DEAD");
			Player.GetComponent<OVR_RB_Player>().m_speed = 0;
			PlayerSpeed = 0;
			ScoreManager.GetComponent<ScoreManagerv2>().GameOver();
			yield return new WaitForSeconds(3);
			SceneManager.LoadScene("Scene_20_retry");
		}

	IEnumerator musicFade () {
		// Every 0.1 s the volume keeps 99% of its value. Example: 1.0 becomes 0.99, then 0.9801,
		// and about 0.74 after the 3 s before the reload. The clock copies the music volume less
		// 1%.
		while(music.GetComponent<AudioSource>().volume != 0){
			yield return new WaitForSeconds(0.1f);
			music.GetComponent<AudioSource>().volume = Mathf.Lerp (music.GetComponent<AudioSource>().volume, 0, 0.01f);
			clock.GetComponent<AudioSource>().volume = Mathf.Lerp (music.GetComponent<AudioSource>().volume, 0, 0.01f);
		}
	}



	public void noObstacles () {
		StopCoroutine("noObst");
		StartCoroutine("noObst");
	}
		/// <summary>
		/// Stops obstacle spawning, destroys every object tagged "obstacle", and restarts spawning,
		/// if obstacles are on, 10 s after the last perk. The emission colour is set on the shared
		/// material, so all objects using it change; LevelManager.Start puts it back to black.
		/// </summary>
		IEnumerator noObst (){
			Debug.Log ("NO OBSTACLES");
			audio.PlayOneShot(perkNoObstacles, 1f);
			mainColour.SetColor("_EmissionColor",   Color.white);
			// stops the obstacle coroutine
			StopCoroutine("SpawnObstacle");
			GameObject[] obstacles = GameObject.FindGameObjectsWithTag("obstacle");
			foreach (GameObject obstacle in obstacles){
				Destroy(obstacle);
			}

			yield return new WaitForSeconds(10);
			audio.PlayOneShot(perkNoObstacles, 1f);
			mainColour.SetColor("_EmissionColor",   Color.black);
			if(this.obstacles == true){StartCoroutine("SpawnObstacle");}
		}
	

	public void slowMo () {
		StopCoroutine("sloMo");
		StartCoroutine("sloMo");
	}

		/// <summary>
		/// Saves both speeds, runs at 20 for 10 s, then restores the saved values. Any speed-up
		/// from tunnel triggers during those 10 s is discarded. A second perk starts the 10 s again
		/// and keeps the speeds saved by the first.
		/// </summary>
		IEnumerator sloMo () {
			Debug.Log ("SMOW MO");
			if(isSlowMo == false){
				currentSpeed = gameSpeed;
				currentCogSpeed = cogSpeed;
				isSlowMo = true;
			}
			audio.PlayOneShot(slomo_In, 1f);
			clock.GetComponent<AudioSource>().pitch = 0.7f;
			// AUDIO SLOW MO IN

			gameSpeed = 20;
			cogSpeed = 20;
			yield return new WaitForSeconds(9.5f);
			audio.PlayOneShot(slomo_Out, 1f);
			yield return new WaitForSeconds(0.5f);
			gameSpeed = LevelManager.GetComponent<LevelManager>().currentGameSpeed;
			clock.GetComponent<AudioSource>().pitch = 1f;
			// AUDIO SLOW MO OUT
			gameSpeed = currentSpeed;
			cogSpeed = currentCogSpeed;
			isSlowMo = false;
		}
}
