using UnityEngine;

public class Ladder : MonoBehaviour {
	
	private float myX;
	
	//store locally - hidden to the inspector
	
	
	private Fuzzle fuzzleScript;
	
	void Start () {
		myX = transform.position.x;
	}
	
	/// <summary>
	/// Caches the entering Fuzzle; stay and exit take it from their own collider, so other
	/// colliders leave it alone. Stay re-sends this ladder's x every physics step while overlapping.
	/// </summary>
	void OnTriggerEnter(Collider col){
		fuzzleScript = col.GetComponent<Fuzzle>();
	}
	
	void OnTriggerStay(Collider col){
		fuzzleScript = col.GetComponent<Fuzzle>();
		if (fuzzleScript){
			fuzzleScript.canClimb = true;
			fuzzleScript.myLadderX = myX;
		}
	}
	
	void OnTriggerExit(Collider col){
		fuzzleScript = col.GetComponent<Fuzzle>();
		if (fuzzleScript){
			fuzzleScript.canClimb = false;
		}
	}
}
