using UnityEngine;

public class ButtonScale : MonoBehaviour {

	[HideInInspector]
	public float scale;
	[HideInInspector]
	public float startScale;
	
	private Transform myTransform;
	
	// Use this for initialization
	void Start () {
		
		// set to initial scale the button was set in the game
		myTransform = transform;
		// Uses x as a uniform base scale.
		startScale = myTransform.localScale.x;
		scale = startScale;
	}
	
	// change on late update to give the button scripts time to change the scale before applying back to normal
	void LateUpdate () {
		//Tween back to normal scale from Button.cs
		scale = Mathf.Lerp(scale, startScale, Time.deltaTime);
		// Lerp by deltaTime closes about 63% of the gap per second; a 1.2x click pulse halves in
		// roughly 0.7 s.
		myTransform.localScale = new Vector3(scale, scale, scale);
	}
}
