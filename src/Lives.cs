using UnityEngine;

//keep updated of how many lives left

public class Lives : MonoBehaviour {
	
	// two different versions of the heart GUI sprites - set in the inspector
	public GameObject[] heartOn;
	public GameObject[] heartOff;
	
	private Fuzzle fuzzleScript;

	//update every update
	void Update () {
		// is the player alive?
		if (fuzzleScript == null){
			fuzzleScript = GameObject.FindGameObjectWithTag("Player").GetComponent<Fuzzle>();
		}else{
			// do we have the players # of lives now
			for (int x =0; x<3;x++) {
				heartOn[x].SetActive(x < fuzzleScript.lives);
				heartOff[x].SetActive(x >= fuzzleScript.lives);
			}
		}
	}
}
