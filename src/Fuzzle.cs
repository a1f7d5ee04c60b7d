using UnityEngine;
using System.Collections;

/// <summary>
/// The player: walks, jumps and climbs from TouchControl's flags, lands on solids and uses switches and the portal.
/// </summary>
public class Fuzzle : MonoBehaviour {
	
	// on the ground or on a ladder; TouchControl only lets the jump button count then
	public static bool canJump;
	
	// movement in units per second
	public float walkSpeed = 3f;
	public float climbSpeed = 2f;
	public float jumpSpeed = 7f;
	public float gravity = 20f;
	
	// set by the pickups, ladders, switches and portals
	[HideInInspector]
	public Vector3 speed;
	[HideInInspector]
	public int lives = 3;
	[HideInInspector]
	public bool isDead;
	[HideInInspector]
	public int reverseDirection = 1;
	[HideInInspector]
	public float reverseTime;
	[HideInInspector]
	public float invincibleTime;
	[HideInInspector]
	public bool canClimb;
	[HideInInspector]
	public float myLadderX;
	[HideInInspector]
	public Switch switchScript;
	[HideInInspector]
	public bool atPortal;
	
	//stored internally
	private Transform myTransform;
	private Vector3 startPosition;
	private bool levelEnded;
	
	// get the map collision layer
	private LayerMask solidLayer = 1 << 10;
	
	void Start () {
		myTransform = transform;
		startPosition = myTransform.position;
		Options.playerScore = 0;
	}
	
	void Update () {
		// no control while dying or once the level is over
		if (isDead || levelEnded){ return; }
		
		// count down the pickup effects
		invincibleTime -= Time.deltaTime;
		if (reverseTime > 0){
			reverseTime -= Time.deltaTime;
			if (reverseTime <= 0){ reverseDirection = 1; }
		}
		
		// walk, with left and right swapped by a mushroom
		float walk = 0;
		if (TouchControl.pressingLeft){ walk -= 1; }
		if (TouchControl.pressingRight){ walk += 1; }
		walk *= reverseDirection;
		Vector3 pos = myTransform.position;
		float step = walkSpeed * Time.deltaTime;
		// stop at walls and at the level edges
		if (Physics.Raycast(pos, Vector3.right * walk, 0.5f + step, solidLayer) || Mathf.Abs(pos.x + walk * step) > LevelSize.width){
			walk = 0;
		}
		speed.x = walk * walkSpeed;
		
		// on a ladder there is no gravity; up and down climb, snapped to the ladder
		if (canClimb){
			speed.y = 0;
			if (TouchControl.pressingUp || TouchControl.pressingDown){
				pos.x = myLadderX;
				speed.x = 0;
				speed.y = TouchControl.pressingUp ? climbSpeed : -climbSpeed;
			}
		}else{
			speed.y -= gravity * Time.deltaTime;
		}
		
		// land on the solids below
		RaycastHit hit;
		bool grounded = false;
		if (speed.y <= 0 && Physics.Raycast(new Ray(pos, Vector3.down), out hit, 0.5f - speed.y * Time.deltaTime, solidLayer)){
			grounded = true;
			speed.y = 0;
			pos.y = hit.point.y + 0.5f;
		}
		canJump = grounded || canClimb;
		
		if (TouchControl.pressingAction && canJump){
			speed.y = jumpSpeed;
		}
		
		myTransform.position = pos;
		myTransform.Translate(speed * Time.deltaTime);
		
		// up uses the switch or the portal the player stands at
		if (TouchControl.pressingUp){
			if (switchScript){ switchScript.Use(); }
			if (atPortal){ EndLevel(); }
		}
		
		// fell out of the level
		if (myTransform.position.y < -LevelSize.height){
			Kill();
		}
	}
	
	/// <summary>
	/// One life per death; after a second the player is back at the start, or with none left the game returns to selection.
	/// </summary>
	public void Kill(){
		if (isDead){ return; }
		isDead = true;
		lives--;
		speed = Vector3.zero;
		StartCoroutine(Respawn());
	}
	
	IEnumerator Respawn(){
		yield return new WaitForSeconds(1f);
		
		if (lives > 0){
			myTransform.position = startPosition;
			isDead = false;
		}else{
			StartCoroutine(ScreenFade.LoadLevel("SelectionScene", 1f));
		}
	}
	
	// save the level's best score, then load the next level, or the end screen after the last
	void EndLevel(){
		levelEnded = true;
		
		int[] scores = Options.forestScore;
		switch (SelectionScene.levelToLoad){
			case "Ice":
				scores = Options.iceScore;
				break;
			case "Desert":
				scores = Options.desertScore;
				break;
			case "Jungle":
				scores = Options.jungleScore;
				break;
		}
		if (Options.playerScore > scores[SelectionScene.levelNumber]){
			scores[SelectionScene.levelNumber] = Options.playerScore;
		}
		Options.Save();
		
		if (SelectionScene.levelNumber < 24){
			SelectionScene.levelNumber++;
			StartCoroutine(ScreenFade.LoadLevel(SelectionScene.levelToLoad + Functions.Pad(SelectionScene.levelNumber.ToString(), "0", 3, true), 1f));
		}else{
			StartCoroutine(ScreenFade.LoadLevel("Completed", 1f));
		}
	}
}
