using UnityEngine;
using System.Collections;

/// <summary>
/// Menu button dispatched on its GameObject name, which must match a case exactly.
/// </summary>
public class Button : MonoBehaviour {
	
	public AudioClip clickSound; // play when button clicked

	//locally store
	private TextMesh myText; //text mesh of the button
	
    private bool leftApp = false;   //stores where appliacation has been left to go to app store
    private float delay = 0;    //prevent double pressing of the same button before level loaded
    private ButtonScale myScale;    // store button scale script
	
	// Use this for initialization
	void Start () {
		//store locally
		myText = GetComponent<TextMesh>();
		// OnMouseDown writes to myScale unchecked, so every button needs a ButtonScale.
		myScale = GetComponent<ButtonScale>();
        UpdateText(); // set the right settings for the screen
	}
	
	// Update is called once per frame
	void Update () {
        // Counts the lockout down to zero; Clamp01 also keeps it from going below.
        delay = Mathf.Clamp01(delay - Time.deltaTime);
	}

    void OnEnable()
    {   
        //restore normal scale. just in case we didnt finish tweening with applying back to normal scale as we leave and come back
        if (myScale){ myScale.scale = myScale.startScale; }
    }
	
	// button has been hit by mouse cursor
	void OnMouseDown () {
	
		// delay means we have already been hit
		if (delay > 0) { return; }
		// Ignores further clicks for 0.5 s so a scene load cannot be started twice.
		delay = 0.5f;
		
		// play a sound
        if (Options.soundOn == 1)
        {
            Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        switch (name)
        {
            // Nothing beyond the click sound and the scale pulse.
            case "GetMoreStars":
                break;
            case "Play":
                // increase total amount of times played
                Options.timesPlayed++;
                Options.Save();
                // Presses one and two load SelectionScene; the third resets the counter to 0 and
                // loads nothing.
                if (Options.timesPlayed >= 3){
                    Options.timesPlayed = 0;
                    Options.Save();
                }else{
                    StartCoroutine(ScreenFade.LoadLevel("SelectionScene", 1f));
                }
                break;
            case "Exit":
                StartCoroutine(ScreenFade.LoadLevel("Title", 1f));
                break;
            case "Facebook":
                StartCoroutine(OpenFacebook());
                break;
            case "Twitter":
                StartCoroutine(OpenTwitter());
                break;
            case "iTunes":
                StartCoroutine(OpeniTunes());
                break;
            case "Credits":
                StartCoroutine(ScreenFade.LoadLevel("Credits", 1f));
                break;
            case "Options":
                StartCoroutine(ScreenFade.LoadLevel("Options", 1f));
                break;
            case "MusicToggle":
                // toggles background music on and off
                Options.musicOn = -Options.musicOn;
                // Settings hold 1 or -1, so negation flips them; UpdateText shows 1 as On.
                UpdateText();
                break;
            case "SoundToggle":
                // toggles sound effects on and off
                Options.soundOn = -Options.soundOn;
                UpdateText();
                break;
            case "LeftToggle":
                // toggles left / right handed control for touch control
                Options.leftHandControl = -Options.leftHandControl;
                UpdateText();
                break;
            case "CharacterSelectQuad":
                //select character and flip to theme select
                Options.player = GetComponent<CharacterSelectQuad>().number;
                // Panels swap after 0.75 s, but selectStage changes at once so Back knows which
                // panel is current.
                StartCoroutine(HideShow(SelectionScene.characterSelect, SelectionScene.themeSelect, 0.75f));
                SelectionScene.selectStage = 1;
                break;
            case "ThemeSelectQuad":
                // choose the level theme and flip to level select
                SelectionScene.levelToLoad = GetComponent<ThemeSelectQuad>().themeName;
                StartCoroutine(HideShow(SelectionScene.themeSelect, SelectionScene.levelSelect, 0.75f));
                SelectionScene.selectStage = 2;
                break;
            case "LevelSelectQuad":
                // store local var so we know which button we pressed, load level
                SelectionScene.levelNumber = GetComponent<LevelSelectQuad>().number;
                // Scene name joins the theme name with the level number passed through
                // Functions.Pad to width 3.
                StartCoroutine(ScreenFade.LoadLevel(SelectionScene.levelToLoad + Functions.Pad(SelectionScene.levelNumber.ToString(), "0", 3, true), 0.3f));
                break;
            case "Back":
                // selectStage tracks the panel: 0 character, 1 theme, 2 level; Back steps one
                // panel back at once, or leaves from 0.
                switch (SelectionScene.selectStage)
                {
                    case 0:
                        StartCoroutine(ScreenFade.LoadLevel("Title", 1f));
                        break;
                    case 1:
                        SelectionScene.selectStage = 0;
                        StartCoroutine(HideShow(SelectionScene.themeSelect, SelectionScene.characterSelect, 0f));
                        break;
                    case 2:
                        SelectionScene.selectStage = 1;
                        StartCoroutine(HideShow(SelectionScene.levelSelect, SelectionScene.themeSelect, 0f));
                        break;
                }
                break;
            case "Next":
                // Next uses static references set in Completed.Start, so that screen must have
                // started.
                Completed.Next();
                break;
        }
		
		// set scale to make it tween back to original scale
		myScale.scale = myScale.startScale*1.2f;
	}
	
    /// <summary>
    /// Only the three toggle names touch myText; other buttons need no TextMesh for this.
    /// </summary>
    void UpdateText()
    {
        // update the text visuals for toggle switches
        switch (name)
        {
            case "MusicToggle":
                if (Options.musicOn == 1)
                {
                    myText.text = "On";
                }
                else
                {
                    myText.text = "Off";
                }
                break;
            case "SoundToggle":
                if (Options.soundOn == 1)
                {
                    myText.text = "On";
                }
                else
                {
                    myText.text = "Off";
                }
                break;
            case "LeftToggle":
                if (Options.leftHandControl == 1)
                {
                    myText.text = "On";
                }
                else
                {
                    myText.text = "Off";
                }
                break;
        }
    }

    /// <summary>
    /// Even a time of 0 waits for the next frame before swapping.
    /// </summary>
    IEnumerator HideShow(GameObject hide, GameObject show, float time)
    {
        // delay then turn objects off and on
        yield return new WaitForSeconds(time);

        hide.SetActive(false);
        show.SetActive(true);
    }

    /// <summary>
    /// Opens the page; if no pause comes within a second, leftApp stays false and the page is
    /// opened once more.
    /// </summary>
    IEnumerator OpeniTunes()
    {     
        Application.OpenURL("https://play.google.com/store/apps/developer?id=norvoTix");
        
        yield return new WaitForSeconds(1);

        // we came back to the app without opening the store
        if (leftApp){

        	leftApp = false;
        }
        else{
        	Application.OpenURL("https://play.google.com/store/apps/developer?id=norvoTix");
        }
    }
   
    /// <summary>
    /// Same one-second retry pattern as OpeniTunes.
    /// </summary>
    IEnumerator OpenTwitter()
    {
        Application.OpenURL("https://twitter.com/garnovo");
        
        yield return new WaitForSeconds(1);

        // we came back to the app without opening the page
        if (leftApp){

        	leftApp = false;
        }
        else{
        	Application.OpenURL("https://twitter.com/garnovo");
        }
    }

    /// <summary>
    /// Same one-second retry pattern as OpeniTunes.
    /// </summary>
    IEnumerator OpenFacebook()
    {
        Application.OpenURL("https://www.facebook.com/garnovo");
        
        yield return new WaitForSeconds(1);

        // we came back to the app without opening the page
        if (leftApp){

        	leftApp = false;
        }
        else{
        	Application.OpenURL("https://www.facebook.com/garnovo");
        }
    }

    // interupt functions

    void OnApplicationPause()
    {
        // Any pause notice marks the app as left; the link coroutines read and clear it.
        leftApp = true;
    }
}
