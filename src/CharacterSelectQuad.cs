using UnityEngine;

public class CharacterSelectQuad : MonoBehaviour {
	
	public int number; //apply save data reference
	public int costToUnlock;
	public GameObject lockPrefab;
	
	/// <summary>
	/// Character 2 is the default and never gets a lock; others get one until characterBought marks
	/// them.
	/// </summary>
	void Start()
	{	
		// is a character unlocked?
		if (Options.characterBought[number] == 0 && number != 2) {
			
			// The lock sits one unit toward -z from the quad.
			Transform lockObj = (Instantiate(lockPrefab, transform.position - Vector3.forward, Quaternion.identity) as GameObject).transform;
			lockObj.localScale = new Vector3(0.7f,0.7f,0.7f);
			lockObj.parent = transform;
			lockObj.FindChild("Text").GetComponent<TextMesh>().text = " "+costToUnlock;
			
			// set lock variables on the new lock we just made
			Lock lockScript = lockObj.GetComponent<Lock>();
			lockScript.unlockType = 0;
			lockScript.unlockNumber = number;
			lockScript.costToUnlock = costToUnlock;
			
			lockScript.myCollider = GetComponent<Collider>();
            // The quad stays unclickable until Lock re-enables this collider on purchase.
            lockScript.myCollider.enabled = false;
		}
		
		
	}


}
