using UnityEngine;

/// <summary>
/// Static copies let the static Next reach these inspector objects.
/// </summary>
public class Completed : MonoBehaviour {
	
	// keep references to UI object
	public static GameObject letterGO;
    public static GameObject shamanGO;
    public static AudioClip paperSoundAC;

    // expose objects for the game end screen to the inspector
    public GameObject letter;
    public GameObject shaman;
    public AudioClip paperSound;
    public AudioClip endSound;
	
	/// <summary>
	/// Entering this scene marks the game completed and saves it at once.
	/// </summary>
	void Start () {
		//set the references
		letterGO = letter;
        shamanGO = shaman;
        paperSoundAC = paperSound;

        // player completed the game
        Options.completed = 1;
        Options.Save();
        //sound
        if (Options.soundOn == 1) { Camera.main.GetComponent<AudioSource>().PlayOneShot(endSound); }
        // fade in
        StartCoroutine(ScreenFade.FadeIn(1f));

	}
	
	// hide the shaman and show the letter
	public static void Next(){
        // Relies on Start having run in the current scene to set these references.
        shamanGO.SetActive(false);
        letterGO.SetActive(true);

        if (Options.soundOn == 1) { Camera.main.GetComponent<AudioSource>().PlayOneShot(paperSoundAC); }
    }
}
