/*
 * Moves the object along direction, in units per second, while shrinking it linearly to zero over
 * one second, then destroys it.
 */
using UnityEngine;

public class ItemParticle : MonoBehaviour {

	public Vector3 direction; //stored internally
	private Transform myTransform;
	
	private float life = 0f;
     
	//get components at the start
	void Start () {
		myTransform = transform;
	}
	
	void Update () {
		if (life < 1f){
            life += Time.deltaTime;
			myTransform.Translate(direction * Time.deltaTime);
			// Example: life 0.25 gives scale 0.75 on each axis.
			myTransform.localScale = new Vector3(1f-life,1f-life, 1f-life);

		}else{
			Destroy(gameObject);
		}
	}
}
