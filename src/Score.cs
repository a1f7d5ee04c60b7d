using UnityEngine;

public class Score : MonoBehaviour {
	
	private TextMesh text; //mesh text to alter
	/// <summary>
	/// Climbs toward Options.playerScore in steps of 5 and never counts down.
	/// </summary>
	private int myScore; //score counted to over time
	private float delay = 0; //small time delay

	// Use this for initialization
	void Start () {
		//get component
		text = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		// delay changes
        if (delay > 0)
        {
            // The 0.001 s delay is shorter than any frame, so counting runs about 5 points per
            // frame.
            delay -= Time.deltaTime;
        }
        else
        {
        	// do we need to count up the score
            if (myScore < Options.playerScore)
            {
            	//increase
                myScore += 5;
               
               //reset delay
                delay = 0.001f;
                // alter our mesh text
                text.text = Functions.Pad(myScore.ToString(), "0", 5, true);
            }
        }
    }
}
