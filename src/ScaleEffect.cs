using UnityEngine;

public class ScaleEffect : MonoBehaviour {
	
	// store local variables
    private Transform myTransform;
    private float scaleDelay;
    private float startScale;
    private bool enlarged;

    // Use this for initialization
    void Start()
    {
        myTransform = transform;
        // Only the x scale is taken as the base, so a non-uniform start scale becomes uniform.
        startScale = myTransform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {
    	
        // scales the object up and down a little
        if (scaleDelay > 0)
        {
            scaleDelay -= Time.deltaTime;
        }
        else
        {
            // Alternates base and 110% of base every 0.5 s; a base of 2 gives 2 and 2.2.
            scaleDelay = 0.5f;

            if (enlarged)
            {
                myTransform.localScale = new Vector3(startScale, startScale, startScale);
                enlarged = false;
            }
            else
            {
                myTransform.localScale = new Vector3(startScale * 1.1f, startScale * 1.1f, startScale * 1.1f);
                enlarged = true;
            }
        }
    }
}
