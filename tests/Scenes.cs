using System;
using UnityEngine;
using Xunit;

// the game keeps its state in statics, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts on an empty scene with a camera, a new launch's defaults and nothing saved
public abstract class Scenes
{
	protected Scenes() => Fresh();

	protected static void Fresh()
	{
		Host.Clear();
		PlayerPrefs.DeleteAll();
		Input.touches = new Touch[0];
		Application.loadedLevelName = "";
		Application.openedURLs.Clear();
		Options.playerStars = Options.playerScore = Options.timesPlayed = Options.player = Options.completed = 0;
		Options.musicOn = Options.soundOn = 1;
		Options.leftHandControl = -1;
		foreach (int[] saved in new[] { Options.characterBought, Options.themeBought, Options.forestScore, Options.iceScore, Options.desertScore, Options.jungleScore }) { Array.Clear(saved); }
		SelectionScene.levelToLoad = "Forest";
		SelectionScene.levelNumber = 1;
		LevelScene.Camera();
	}

	protected static AudioSource Sounds => Camera.main.GetComponent<AudioSource>();

	// a menu button as the scenes hold them, started
	protected static GameObject Button(string name, Transform parent = null)
	{
		GameObject button = LevelScene.Box(name, 0, 0, 1, 1, 0, false, parent);
		button.AddComponent<TextMesh>();
		button.AddComponent<ButtonScale>();
		button.AddComponent<Button>().clickSound = new AudioClip("Click");
		Host.Frame();
		return button;
	}

	protected static void Click(GameObject target)
	{
		target.SendMessage("OnMouseDown");
		Host.Frame();
	}
}
