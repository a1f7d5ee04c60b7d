using UnityEngine;

public class MusicVolume : MonoBehaviour {
	
	
    // which volume does this music sit at?
    public float maxVolume;

    //set the music volume as last to change when changed in the settings
    void LateUpdate()
    {
        // Applied every frame so a toggle takes effect at once; musicOn of 1 gives maxVolume.
        GetComponent<AudioSource>().volume = Options.musicOn * maxVolume;
    }
}
