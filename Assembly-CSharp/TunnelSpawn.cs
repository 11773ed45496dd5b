using UnityEngine;

/// <summary>
/// Spawns a random tunnel at tunnelPosition whenever an object tagged "tunnel" enters this trigger.
/// </summary>
public class TunnelSpawn : MonoBehaviour {

	[Header ("*** TUNNELS ***")]
	public GameObject[] _tunnelPrefabs;
	public float tunnelSpawnTime;
	public Vector3 tunnelPosition = new Vector3(0,-20,0);

	// Use this for initialization
	void Start () {
	
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "tunnel") {
			CreateTunnelPrefab();
		}

		
	}

	//CREATE NEW TUNNEL
	private void CreateTunnelPrefab()
	{
		GameObject tunnel = Instantiate(_tunnelPrefabs[RandomNumberTunnel()]);
		// Every tunnel spawns at the same fixed world point and then moves away on its own.
		tunnel.transform.position = tunnelPosition;
	}
	// TUNNEL RANDOMIZER
	int RandomNumberTunnel()
	{
		System.Random rnd = new System.Random();
		// The bound is exclusive, giving 0..Length-1. An empty array throws on indexing.
		return rnd.Next(0,_tunnelPrefabs.Length); // creates a number between 0 and the length of the tunnel array
		
	}
}
