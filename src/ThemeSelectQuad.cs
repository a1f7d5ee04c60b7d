using UnityEngine;

public class ThemeSelectQuad : MonoBehaviour {
	
	public string themeName; // Forest, Ice, Desert or Jungle
	public int number; //apply save data reference
	public int costToUnlock;
	public GameObject lockPrefab;
	
	/// <summary>
	/// Theme 0 is the default and never gets a lock; others get one until themeBought marks them.
	/// </summary>
	void Start()
	{	
		// is a theme unlocked?
		if (Options.themeBought[number] == 0 && number != 0) {
			
			Transform lockObj = (Instantiate(lockPrefab, transform.position - Vector3.forward, Quaternion.identity) as GameObject).transform;
			lockObj.localScale = new Vector3(0.7f,0.7f,0.7f);
			lockObj.parent = transform;
			lockObj.FindChild("Text").GetComponent<TextMesh>().text = " "+costToUnlock;
			
			// set lock variables on the new lock we just made
			Lock lockScript = lockObj.GetComponent<Lock>();
			lockScript.unlockType = 1;
			lockScript.unlockNumber = number;
			lockScript.costToUnlock = costToUnlock;
			
			lockScript.myCollider = GetComponent<Collider>();
			lockScript.myCollider.enabled = false;
		}
	}
}
