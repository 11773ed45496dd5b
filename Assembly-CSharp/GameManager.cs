/*
 * Waits for the player to enter its trigger, then starts the run. It hides the look objects,
 * enables the first tunnel's Move and the camera's Fall, and sets the player's speed. It then
 * starts scoring and launches two endless coroutines that spawn random obstacle and present
 * prefabs after random delays. On every trigger entry it also reads ScoreManager.score, raises
 * Time.timeScale by 0.1 for every 10 points, and narrows the obstacle window at 100, 200 and 300.
 * The spawn loop and the speed ladder share obstacleSpawnMin and obstacleSpawnMax.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameManager : MonoBehaviour {

	public Quaternion obstacleRotation;

	//SPEED TIME
	public float Timescale;

	//EFFECTS
	public GameObject Wind;
	public GameObject firstTunnel;
	public GameObject MainCamera;

	//PLAYER
	public GameObject playerLook;
	public GameObject gearPlayer;
	public GameObject gearPlayerLook;
	public float gearPlayerSpeed;
	
	[Header ("*** OBSTACLES ***")]
	public GameObject[] _obstaclePrefabs;
	/// <summary>
	/// Spawn point for obstacles and presents; presents keep only its y.
	/// </summary>
	public Vector3 obstaclePosition = new Vector3(0,-20,0);
	/// <summary>
	/// Bounds in seconds for each obstacle delay, and Random.Range with floats may return either
	/// bound. WaitForSeconds runs on scaled time, so a 4-second delay at timeScale 2 lasts 2 real
	/// seconds.
	/// </summary>
	public float obstacleSpawnMin;
	public float obstacleSpawnMax;
	private float obstacleSpawntime;

	[Header ("*** PRESENTS ***")]
	public GameObject[] _presentPrefabs;
	public float presentSpawnMin;
	public float presentSpawnMax;
	private float presentSpawntime;

	public GameObject ScoreManager;

	void Start()
	{
		Wind.SetActive (false);
		Timescale = Time.timeScale;
		Cursor.visible = false;
	}

	//START OF GAME

	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			playerLook.SetActive(false);
			gearPlayerLook.SetActive(false);
			firstTunnel.GetComponent<Move>().enabled = true;
			transform.localPosition = new Vector3 (0, 20, 0);
			// Coroutines are started by name, so these strings must match SpawnObstacle and
			// SpawnPresent exactly; both loop until this object is disabled or destroyed.
			StartCoroutine ("SpawnObstacle");
			StartCoroutine ("SpawnPresent");
			MainCamera.GetComponent<Fall> ().enabled = true;
			gearPlayer.GetComponent<OVR_RB_Player> ().m_speed = gearPlayerSpeed;
			ScoreManager.GetComponent<ScoreManager> ().StartScoring ();
			Wind.SetActive (true);
			Camera.main.farClipPlane = 200;

		}

		//SPEED
		if (ScoreManager.GetComponent<ScoreManager> ().score > 10) {
			// The checks are not exclusive: each one the score passes overwrites timeScale, so the
			// last passing check wins. For score 135, the checks from >100 through >130 run in
			// turn and leave timeScale 2.3 with obstacle delays of 2.5 to 5.5 seconds. This runs
			// on every trigger entry, not only the player's, and a score of 10 or less leaves
			// timeScale as it is.
			Time.timeScale = 1.1f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 20) {
			Time.timeScale = 1.2f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 30) {
			Time.timeScale = 1.3f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 40) {
			Time.timeScale = 1.4f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 50) {
			Time.timeScale = 1.5f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 60) {
			Time.timeScale = 1.6f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 70) {
			Time.timeScale = 1.7f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 80) {
			Time.timeScale = 1.8f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 90) {
			Time.timeScale = 1.9f;
			Timescale = Time.timeScale;
		}
		//AFTER 100 - SPEED UP AND OBSTACLES FREQ UP
		if (ScoreManager.GetComponent<ScoreManager> ().score > 100) {
			Time.timeScale = 2f;
			Timescale = Time.timeScale;
			obstacleSpawnMin = 2.5f;
			obstacleSpawnMax = 5.5f;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 110) {
			Time.timeScale = 2.1f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 120) {
			Time.timeScale = 2.2f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 130) {
			Time.timeScale = 2.3f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 140) {
			Time.timeScale = 2.4f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 150) {
			Time.timeScale = 2.5f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 160) {
			Time.timeScale = 2.6f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 170) {
			Time.timeScale = 2.7f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 180) {
			Time.timeScale = 2.8f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 190) {
			Time.timeScale = 2.9f;
			Timescale = Time.timeScale;
		}
		//AFTER 200 - SPEED UP AND OBSTACLES FREQ UP
		if (ScoreManager.GetComponent<ScoreManager> ().score > 200) {
			Time.timeScale = 3f;
			Timescale = Time.timeScale;
			obstacleSpawnMin = 2f;
			obstacleSpawnMax = 5f;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 210) {
			Time.timeScale = 3.1f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 220) {
			Time.timeScale = 3.2f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 230) {
			Time.timeScale = 3.3f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 240) {
			Time.timeScale = 3.4f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 250) {
			Time.timeScale = 3.5f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 260) {
			Time.timeScale = 3.6f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 270) {
			Time.timeScale = 3.7f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 280) {
			Time.timeScale = 3.8f;
			Timescale = Time.timeScale;
		}
		if (ScoreManager.GetComponent<ScoreManager> ().score > 290) {
			Time.timeScale = 3.9f;
			Timescale = Time.timeScale;
		}
		//AFTER 300 - SPEED UP AND OBSTACLES FREQ UP
		if (ScoreManager.GetComponent<ScoreManager> ().score > 300) {
			Time.timeScale = 4f;
			Timescale = Time.timeScale;
			// Top tier: above 300, timeScale stays at 4 and the obstacle window at 1.5 to 4.5
			// seconds, however high the score goes.
			obstacleSpawnMin = 1.5f;
			obstacleSpawnMax = 4.5f;
		}


	}

	//CREATE NEW OBSTACLE
	private void CreateObstaclePrefab()
	{
		obstacleSpawntime = Random.Range(obstacleSpawnMin,obstacleSpawnMax);
		// The int overload of Random.Range(0, 360) excludes its upper bound, so the yaw is a whole
		// number from 0 to 359.
		GameObject obstacle = Instantiate(_obstaclePrefabs[RandomNumberObstacle()]);
		obstacle.transform.position = obstaclePosition;
		obstacle.transform.localEulerAngles = new Vector3 (0, Random.Range (0, 360), 0);
	}

	private void CreatePresentPrefab()
	{

		GameObject present = Instantiate(_presentPrefabs[RandomNumberPresent()]);
		present.transform.position = obstaclePosition;
		// Keeps the y of obstaclePosition but sets x and z to whole numbers from 0 to 9.
		present.transform.position = new Vector3 (Random.Range (0, 10), present.transform.position.y, Random.Range (0, 10));
	}
	// OBSTACLE SPAWM RANDOMIZER
	int RandomNumberObstacle()
	{
		// Next(0, Length) returns 0 to Length-1, so the prefab array must not be empty.
		System.Random rnd = new System.Random();
		return rnd.Next(0,_obstaclePrefabs.Length); // creates a number between 0 and the length of the obstacle array
		
	}

	int RandomNumberPresent()
	{
		System.Random rnd = new System.Random();
		return rnd.Next(0,_presentPrefabs.Length); // creates a number between 0 and the length of the present array
		
	}
	//SPAWN OBSTACLES
	IEnumerator SpawnObstacle()
	{
		while(true){
			// The delay is drawn before each wait, so a new window set by OnTriggerEnter applies
			// from the next obstacle, not the one already pending.
			obstacleSpawntime = Random.Range(obstacleSpawnMin,obstacleSpawnMax);
			yield return new WaitForSeconds(obstacleSpawntime);
			CreateObstaclePrefab();
		}
	}

	IEnumerator SpawnPresent()
	{
		while(true){
			// The speed ladder never changes the present window, though a higher timeScale still
			// shortens each wait in real time.
			presentSpawntime = Random.Range(presentSpawnMin,presentSpawnMax);
			yield return new WaitForSeconds(presentSpawntime);
			CreatePresentPrefab();
		}
	}
}
