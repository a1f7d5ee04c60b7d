using UnityEngine;

/// <summary>
/// Shows the scene's Portal-tagged object; the player calls Use through switchScript while
/// overlapping.
/// </summary>
public class Switch : MonoBehaviour {

    // expose to inspector
    public GameObject onFrame;
    public GameObject offFrame;
    public AudioClip sound;

    //store a reference to the secret portal to alwyas find
    private GameObject myPortal;

    //hidden from inspector
    private bool isOn = false;
    private Fuzzle fuzzleScript;


    // Use this for initialization
    void Start()
    {
        //store locally
        myPortal = GameObject.FindGameObjectWithTag("Portal");
        //turn off, nwe will need to activate it after polling
        myPortal.SetActive(false);
    }

    //player encounters switch in the game scene
    void OnTriggerEnter(Collider col)
    {
        //store player script
        fuzzleScript = col.GetComponent<Fuzzle>();
    }

    void OnTriggerStay(Collider col)
    {
        fuzzleScript = col.GetComponent<Fuzzle>();
        //we can poll becauseplayer is colliding with the switch trigger
        if (fuzzleScript)
        {
            // Registers this switch every physics step inside; exit clears it, so the player holds
            // it only while overlapping.
            fuzzleScript.switchScript = this;
        }
    }

    void OnTriggerExit(Collider col)
    {
        fuzzleScript = col.GetComponent<Fuzzle>();
        //clear the polling -  player has moved out of our switch area
        if (fuzzleScript)
        {
            fuzzleScript.switchScript = null;
        }
    }

    /// <summary>
    /// Runs once: lights the switch, shows the portal and awards 25 points; later calls return at
    /// once.
    /// </summary>
    public void Use(){

        // exit if already on
        if (isOn){ return;}

        // set locally
        isOn = true;

        // change visuals on the switch object.
        onFrame.SetActive(true);
        offFrame.SetActive(false);

        // turn on the portal
        myPortal.SetActive(true);

        // player gets points for finding a secret portal :D
        Options.playerScore += 25;

        // play switch sound
        if (Options.soundOn == 1)
        {
            Camera.main.GetComponent<AudioSource>().PlayOneShot(sound);
        }
    }
}
