using UnityEngine;

/// <summary>
/// Collectable that pulses, applies its effect on touch, bursts particles and removes itself.
/// </summary>
public class Pickup : MonoBehaviour {
	
	public enum Item {
		Star,
		Mushroom,
		Apple,
		Pineapple,
		Potion,
		Heart 
	}
	// local variables
	public Item item;
	public AudioClip sound;
	public GameObject particle;
	
	// hidden from inspector vars. stored internally, dont change without justification!
	private Transform myTransform;
    private float scaleDelay;
    private bool enlarged;
    private Fuzzle fuzzleScript;
	
	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{   
		// scales the item up and down a little
	    if (scaleDelay > 0)
        {
    	    scaleDelay -= Time.deltaTime;
        }else{
            // Swaps scale between 1 and 1.1 every 0.5 s, a one-second pulse.
            scaleDelay = 0.5f;

            if (enlarged){
                myTransform.localScale = new Vector3(1,1,1);
                enlarged = false;
            }else{
                myTransform.localScale = new Vector3(1.1f,1.1f,1.1f);
                enlarged = true;
            }
        }  
	}
	
	//get item
	void OnTriggerEnter(Collider col)
	{
		// Expects the entering collider to carry a Fuzzle.
		fuzzleScript = col.GetComponent<Fuzzle>();
		
		// return if player dead
		if (fuzzleScript.isDead){return;}

		// update score for each
		switch (item)
		{
			case Item.Apple:
				Options.playerScore += 10;
				break;
			case Item.Heart:
				Options.playerScore += 50;
				
				// add a lives up to the max of 3
				if (fuzzleScript.lives < 3){
					// Lives are capped at 3, matching the three heart slots in Lives.
					fuzzleScript.lives++;
				}
				break;
			case Item.Mushroom:
				Options.playerScore += 10;
				
				// invert the players controls
				fuzzleScript.reverseDirection = -1;
				// A reverseDirection of -1 inverts the controls for 5 s.
				fuzzleScript.reverseTime = 5f;
				break;
			case Item.Pineapple:
				Options.playerScore += 25;
				break;
			case Item.Potion:
				Options.playerScore += 100;
                // make player invincible for 15s
                fuzzleScript.invincibleTime = 15f;
				break;
			case Item.Star:
				// Stars are what Lock checks against costToUnlock.
				Options.playerScore += 250;
				Options.playerStars +=1;
				break;
		}
        // play sound
        if (Options.soundOn == 1)
        {
            // Sound goes through the camera's AudioSource, which outlives this pickup once it is
            // destroyed.
            Camera.main.GetComponent<AudioSource>().PlayOneShot(sound);
        }
		// create particle items flying off te pickup
		for (int x = -1; x<2; x++){
            for (int y = -1; y < 2; y++)
            {
                // Skips (0,0) so the 3x3 loop makes eight particles; diagonals travel about 1.41
                // units per second against 1 for straight ones.
                if (Mathf.Abs(x) + Mathf.Abs(y) > 0)
                {
                    GameObject part = Instantiate(particle, myTransform.position, Quaternion.identity) as GameObject;
                    part.GetComponent<ItemParticle>().direction = new Vector3(x, y, 0);
                }
            }
		
        }
        // destroy this item
        Destroy(gameObject);
	}
}
