using UnityEngine;

public class LevelSelectQuad : MonoBehaviour {
	
	// local variables. . .
	public int number;
	public GameObject lockPrefab;
	
	// get the number of stars the player has achieced for this level
	void Start()
	{
		
		// Every quad needs a Text child; CreateLock destroys it for locked levels.
		TextMesh text = transform.FindChild("Text").GetComponent<TextMesh>();
		
		// which theme did the player select
		switch(SelectionScene.levelToLoad){
			// number - 1 is indexed before the number > 1 test, so levels start at 1; level 3
			// unlocks once its theme's score[2] is above 0.
			case "Forest":
				text.text = Functions.Pad(Options.forestScore[number].ToString(),"0",5,true); 
				
				//is there a locked level if this is not the first level?
				if (Options.forestScore[number-1] <= 0 && number > 1){
                    CreateLock();
				}
				break;
			case "Ice":
				text.text = Functions.Pad(Options.iceScore[number].ToString(),"0",5,true); 
				
				if (Options.iceScore[number-1] <= 0 && number > 1){
					CreateLock();
				}
				break;
			case "Desert":
				text.text = Functions.Pad(Options.desertScore[number].ToString(),"0",5,true); 
				
				if (Options.desertScore[number-1] <= 0 && number > 1){
					CreateLock();
				}
				break;
			case "Jungle":
				text.text = Functions.Pad(Options.jungleScore[number].ToString(),"0",5,true); 
				
				if (Options.jungleScore[number-1] <= 0 && number > 1){
					CreateLock();
				}
				break;
		}
	}
	
	//create a lock GUI
	private void CreateLock(){
		
		// Places the lock image 0.07 below and one unit toward -z.
		Transform lockObj = (Instantiate(lockPrefab, transform.position - new Vector3 (0,0.07f,1), Quaternion.identity)as GameObject).transform;
		// locked GUI visuals not the actual lock object right now
		lockObj.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		lockObj.parent = transform;
		
		// dissable collider on the guard as not an actual lock object to make you think you can acutally press a lock
		lockObj.GetComponent<Collider>().enabled = false;
		// The locked level becomes unselectable; nothing here re-enables its collider.
		GetComponent<Collider>().enabled = false;
		
		// destroy these objects from the visual lock gui
		Destroy (lockObj.FindChild("Star").gameObject);
		Destroy (lockObj.FindChild("Text").gameObject);
		
		// no text on our level. No score to report for a level we cant play
		Destroy(transform.FindChild("Text").gameObject);

	}
}
