using UnityEngine;

/// <summary>
/// Global static game state; Save and Load mirror each other through the same PlayerPrefs keys.
/// </summary>
public class Options : MonoBehaviour {

    // current number of stars
    public static int playerStars;
    // current player score -> the score in Theme Scene
    public static int playerScore;
    //how many times the player has loaded a level
    public static int timesPlayed;

    // pop up screen modes
    public enum PopUp { None, NewHighScore, ReceiveStars, NoSkip, Failed }
    public static PopUp popUp = PopUp.None;

    // all the save data to store and load
    public static int musicOn = 1;
    public static int soundOn = 1;
    /// <summary>
    /// Toggles use 1 for on and -1 for off; Button flips them by negation.
    /// </summary>
    public static int leftHandControl = -1;
    public static int player = 0;
    public static int completed = 0;
    // what has been bought
    public static int[] characterBought = new int[11];
    /// <summary>
    /// Save and Load persist only characters 0 to 9 and themes 0 to 3.
    /// </summary>
    public static int[] themeBought = new int[5];
    //level score
    public static int[] forestScore = new int[25];
    public static int[] iceScore = new int[25];
    public static int[] desertScore = new int[25];
    /// <summary>
    /// Level numbers index these directly, so shown levels run from 1 to 24.
    /// </summary>
    public static int[] jungleScore = new int[25];

    // saved progress is loaded once per launch
    private static bool loaded = false;

    /// <summary>
    /// Loads before any Start reads the data; on a first launch nothing is saved and Load keeps the defaults.
    /// </summary>
    void Awake()
    {
        if (!loaded)
        {
            loaded = true;
            Load();
        }
    }

    void Start()
    {
        StartCoroutine(ScreenFade.FadeIn(1f));
    }

    /// <summary>
    /// Writes every persisted field, then flushes PlayerPrefs.
    /// </summary>
    public static void Save()
    {
        int x;

        // save every bought character
        for (x = 0; x < 10; x++)
        {
            PlayerPrefs.SetInt("Character" + x, characterBought[x]);
        }
        // save every theme bought
        for (x = 0; x < 4; x++)
        {
            PlayerPrefs.SetInt("Theme" + x, themeBought[x]);
        }

        // save the score of every level
        for (x = 0; x < 25; x++)
        {
            PlayerPrefs.SetInt("ForestScore" + x, forestScore[x]);
        }
        for (x = 0; x < 25; x++)
        {
            PlayerPrefs.SetInt("IceScore" + x, iceScore[x]);
        }
        for (x = 0; x < 25; x++)
        {
            PlayerPrefs.SetInt("DesertScore" + x, desertScore[x]);
        }
        for (x = 0; x < 25; x++)
        {
            PlayerPrefs.SetInt("JungleScore" + x, jungleScore[x]);
        }

        //save the game stats
        PlayerPrefs.SetInt("Stars", playerStars);
        // Holds the counter that Button resets every third play.
        PlayerPrefs.SetInt("Played", timesPlayed);
        PlayerPrefs.SetInt("Left", leftHandControl);
        PlayerPrefs.SetInt("Completed", completed);
        PlayerPrefs.SetInt("MusicOn", musicOn);
        PlayerPrefs.SetInt("SoundOn", soundOn);

        // Flushes now so the data survives if the app is killed.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Keys never saved read as 0 through GetInt's default, and the toggles as their defaults.
    /// </summary>
    public static void Load()
    {

        int x;

        // get which characters are bought
        for (x = 0; x < 10; x++)
        {
            characterBought[x] = PlayerPrefs.GetInt("Character" + x);
        }
        for (x = 0; x < 4; x++)
        {
            themeBought[x] = PlayerPrefs.GetInt("Theme" + x);
        }

        // get all the previous high scores
        for (x = 0; x < 25; x++)
        {
            forestScore[x] = PlayerPrefs.GetInt("ForestScore" + x);
        }

        for (x = 0; x < 25; x++)
        {
            iceScore[x] = PlayerPrefs.GetInt("IceScore" + x);
        }

        for (x = 0; x < 25; x++)
        {
            desertScore[x] = PlayerPrefs.GetInt("DesertScore" + x);

        }
        for (x = 0; x < 25; x++)
        {
            jungleScore[x] = PlayerPrefs.GetInt("JungleScore" + x);
        }

        //load general stats
        playerStars = PlayerPrefs.GetInt("Stars");
        timesPlayed = PlayerPrefs.GetInt("Played");
        leftHandControl = PlayerPrefs.GetInt("Left", -1);
        completed = PlayerPrefs.GetInt("Completed");

        // make sure Default player and Default theme isnt marked as locked
        themeBought[0] = 1;// forest theme bought
        // Set after reading so the defaults stay unlocked whatever the saved data says.
        characterBought[2] = 1;// funky

        musicOn = PlayerPrefs.GetInt("MusicOn", 1);
        soundOn = PlayerPrefs.GetInt("SoundOn", 1);
    }
}
