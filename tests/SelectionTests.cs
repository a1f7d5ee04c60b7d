/*
 * builds the selection screen by hand and checks its three stages: characters, themes and levels.
 * Selection() fills the three panels with quads made by Button(), gives the quads a shared lock
 * prefab and shows a single panel; the quads then decide for themselves whether to place a lock
 * clone. Clicks on quads, locks and Back move SelectionScene.selectStage and the panel shown, and
 * they change Options and the saved prefs.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : Scenes
{
	GameObject characters, themes, levels;
	/// <summary>
	/// levelQuads[0] stays null because levels are numbered from 1
	/// </summary>
	GameObject[] characterQuads = new GameObject[3], themeQuads = new GameObject[2], levelQuads = new GameObject[3];
	GameObject back;

	// the selection screen as its scene holds it: three panels of quads, a lock prefab and Back; only the characters show
	void Selection(string shown = "Characters")
	{
		characters = new GameObject("Characters");
		themes = new GameObject("Themes");
		levels = new GameObject("Levels");
		GameObject lockPrefab = LevelScene.Box("Lock", 0, 0, 1, 1);
		// marked as a prefab so that quads clone it, and the lock placed on a quad is found by its
		// clone name
		lockPrefab.isPrefab = true;
		Lock lockScript = lockPrefab.AddComponent<Lock>();
		lockScript.noSound = new AudioClip("No");
		lockScript.yesSound = new AudioClip("Yes");
		new GameObject("Text").AddComponent<TextMesh>().transform.parent = lockPrefab.transform;
		new GameObject("Star").transform.parent = lockPrefab.transform;

		SelectionScene scene = new GameObject("SelectionScene").AddComponent<SelectionScene>();
		scene.characterPanel = characters;
		scene.themePanel = themes;
		scene.levelPanel = levels;
		for (int i = 0; i < 3; i++)
		{
			characterQuads[i] = Button("CharacterSelectQuad", characters.transform);
			CharacterSelectQuad quad = characterQuads[i].AddComponent<CharacterSelectQuad>();
			quad.number = i;
			quad.costToUnlock = 5;
			quad.lockPrefab = lockPrefab;
		}
		for (int i = 0; i < 2; i++)
		{
			themeQuads[i] = Button("ThemeSelectQuad", themes.transform);
			ThemeSelectQuad quad = themeQuads[i].AddComponent<ThemeSelectQuad>();
			quad.number = i;
			quad.themeName = i == 0 ? "Forest" : "Ice";
			quad.costToUnlock = 8;
			quad.lockPrefab = lockPrefab;
		}
		// levels start at 1, matching the forestScore index and the "Forest001" scene name
		for (int i = 1; i < 3; i++)
		{
			levelQuads[i] = Button("LevelSelectQuad", levels.transform);
			new GameObject("Text").AddComponent<TextMesh>().transform.parent = levelQuads[i].transform;
			LevelSelectQuad quad = levelQuads[i].AddComponent<LevelSelectQuad>();
			quad.number = i;
			quad.lockPrefab = lockPrefab;
		}
		back = Button("Back");
		// only the requested panel is active when the frame starts the quads
		foreach (GameObject panel in new[] { characters, themes, levels }) { panel.SetActive(panel.name == shown); }
		Host.Frame();
	}

	/// <summary>
	/// returns null when the quad placed no lock
	/// </summary>
	static GameObject LockOn(GameObject quad) => quad.transform.FindChild("Lock(Clone)")?.gameObject;

	[Fact]
	public void FreeCharacterIsChosenAndThemesShow()
	{
		// starting on the characters panel resets a leftover stage 2 to 0
		SelectionScene.selectStage = 2;
		Selection();
		Assert.Equal(0, SelectionScene.selectStage);
		// the lock shows the cost of 5 with a leading space, and the locked quad's collider is
		// turned off
		Assert.Equal(" 5", LockOn(characterQuads[0]).transform.FindChild("Text").GetComponent<TextMesh>().text);
		Assert.False(characterQuads[0].GetComponent<Collider>().enabled);
		Assert.Null(LockOn(characterQuads[2]));

		Click(characterQuads[2]);
		Assert.Equal(2, Options.player);
		Assert.Equal(1, SelectionScene.selectStage);
		Host.Run(0.8f);
		Assert.False(characters.activeSelf);
		Assert.True(themes.activeSelf);
	}

	[Fact]
	public void FreeThemeIsChosenAndLevelsShow()
	{
		Selection("Themes");
		// theme locks carry unlockType 1; theme 0 is free and gets no lock
		Assert.Equal(1, LockOn(themeQuads[1]).GetComponent<Lock>().unlockType);
		Assert.Null(LockOn(themeQuads[0]));

		Click(themeQuads[0]);
		Assert.Equal("Forest", SelectionScene.levelToLoad);
		Assert.Equal(2, SelectionScene.selectStage);
		Host.Run(0.8f);
		Assert.True(levels.activeSelf);
	}

	[Fact]
	public void LevelsShowTheirBestScoreAndLoadTheirScene()
	{
		// a best score of 120 on level 1 shows as "00120"; because level 1 has a score, level 2 is
		// open and shows "00000"
		Options.forestScore[1] = 120;
		Selection("Levels");
		Assert.Equal("00120", levelQuads[1].transform.FindChild("Text").GetComponent<TextMesh>().text);
		Assert.Equal("00000", levelQuads[2].transform.FindChild("Text").GetComponent<TextMesh>().text);

		Click(levelQuads[1]);
		// 0.4 seconds is enough to load the theme name joined to the three-digit number
		Host.Run(0.4f);
		Assert.Equal("Forest001", Application.loadedLevelName);
	}

	[Fact]
	public void LevelAfterOneWithoutScoreIsLocked()
	{
		Selection("Levels");
		// without a score on level 1, level 2 loses its Text child, gets a lock and has its
		// collider off
		Assert.Null(levelQuads[2].transform.FindChild("Text"));
		Assert.False(levelQuads[2].GetComponent<Collider>().enabled);
		Assert.NotNull(LockOn(levelQuads[2]));
		Assert.True(levelQuads[1].GetComponent<Collider>().enabled);
	}

	[Fact]
	public void BackStepsFromLevelsToThemesToCharactersToTitle()
	{
		Selection();
		SelectionScene.selectStage = 2;
		Click(back);
		// the extra frame lets the panel swap happen before the checks; the half-second waits keep
		// each Back press outside the repeat-click guard
		Host.Frame();
		Assert.True(themes.activeSelf);
		Assert.False(levels.activeSelf);
		Host.Run(0.5f);
		Click(back);
		Host.Frame();
		Assert.True(characters.activeSelf);
		Assert.Equal(0, SelectionScene.selectStage);
		Host.Run(0.5f);
		Click(back);
		Host.Run(1.1f);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void LockOpensWithEnoughStarsAndFreesItsQuad()
	{
		// 10 stars cover the cost of 5, so the lock saves "Character0", goes away and turns the
		// quad's collider back on
		Options.playerStars = 10;
		Selection();
		Click(LockOn(characterQuads[0]));
		Assert.Equal(1, PlayerPrefs.GetInt("Character0"));
		Assert.Null(LockOn(characterQuads[0]));
		Assert.True(characterQuads[0].GetComponent<Collider>().enabled);

		themes.SetActive(true);
		Host.Frame();
		Click(LockOn(themeQuads[1]));
		Assert.Equal(1, PlayerPrefs.GetInt("Theme1"));
		Assert.True(themeQuads[1].GetComponent<Collider>().enabled);
	}

	[Fact]
	public void LockStaysWithTooFewStars()
	{
		// 4 stars are one short of 5, so the lock stays, nothing is bought and the "No" sound
		// plays
		Options.playerStars = 4;
		Selection();
		Click(LockOn(characterQuads[0]));
		Assert.NotNull(LockOn(characterQuads[0]));
		Assert.Equal(0, Options.characterBought[0]);
		Assert.False(characterQuads[0].GetComponent<Collider>().enabled);
		Assert.Equal("No", Sounds.played[0].name);
	}
}
