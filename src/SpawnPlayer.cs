using UnityEngine;

public class SpawnPlayer : MonoBehaviour {
	
	// store array of players we can spawn
	public GameObject[] players;

	// Use this for initialization
	void Start () {
	
		// instantiate player with what the user had saved
		Instantiate(players[Options.player], transform.position,Quaternion.identity);
		// Options.player indexes players, so the array must cover every saved character number.
		Destroy(gameObject);
	}
}
