using UnityEngine;

public class Lock : MonoBehaviour {
	
	// variables for anyobject to pass up to the lock object when instantiated
	[HideInInspector]
	public int costToUnlock;
	[HideInInspector]
	public int unlockType;
	[HideInInspector]
	public int unlockNumber;
	
	[HideInInspector]
	public Collider myCollider;
	
	// sounds
	public AudioClip noSound;
	public AudioClip yesSound;
	
	//store local transform
	private Transform myTransform;
	
	//store lcoal transform
	void Start () {
		myTransform = transform;
	}
	
	void Update () {
		// Wobbles up to 5 degrees about z on a cosine of time, a period of about 6.3 s.
		myTransform.eulerAngles = new Vector3(0,0,Mathf.Cos(Time.time)*5);
	}
	
	/// <summary>
	/// Stars are never deducted here; costToUnlock is only a threshold on the total held.
	/// </summary>
	void OnMouseDown () {
		
		// do we have enough stars to open the lock?
		if (Options.playerStars < costToUnlock) {
			// not enough stars yet
			
			if(Options.soundOn == 1){ Camera.main.GetComponent<AudioSource>().PlayOneShot(noSound); }
		}else{
			// can unlock it
			
			if(Options.soundOn == 1){ Camera.main.GetComponent<AudioSource>().PlayOneShot(yesSound); }
			
			// set the right unlock boolean to true depending which level or them key was just opened.
			switch (unlockType){
				// unlockType 0 marks a character, 1 a theme; any other value only saves and frees
				// the collider.
				case 0:
					Options.characterBought[unlockNumber]=1;
				break;
				case 1:
					Options.themeBought[unlockNumber]=1;
				break;
			}
			// save
		  	Options.Save();
			// myCollider must be set by whoever created the lock; enabling it makes the quad
			// clickable again.
			myCollider.enabled = true;
			Destroy(gameObject);
		}
	}
}
