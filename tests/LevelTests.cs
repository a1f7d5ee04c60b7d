/*
 * runs the game's level example and checks its behaviour: spawning, touch buttons, walking,
 * jumping, ladders, pickups, deaths, the switch and portal, moving platforms, the score display
 * and the completed screen. Each test builds the level through Level(), moves the player with
 * Put() or holds buttons through level.Hold(), and then lets time pass with Host.Frame() or
 * Host.Run() before it asserts on the player, on the level's objects or on the static Options and
 * Sounds state. The Scenes base constructor resets that state before every test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Scenes
{
	LevelScene level;
	/// <summary>
	/// reads through level, so it is only usable after Level() has assigned it
	/// </summary>
	Fuzzle player => level.player;

	// the example's level, with the player spawned and started
	void Level()
	{
		level = LevelScene.Build();
		Host.Frame();
		Host.Frame();
	}

	/// <summary>
	/// moves the player straight to a point and lets one frame pass, so that whatever is at that
	/// point has acted before the caller asserts
	/// </summary>
	void Put(float x, float y)
	{
		player.transform.position = new Vector3(x, y, 0);
		Host.Frame();
	}

	[Fact]
	public void ChosenCharacterSpawnsAtTheSpawnPoint()
	{
		// picks the fifth character prefab; the spawn point then replaces itself with that clone
		// at x -7
		Options.player = 4;
		Level();
		Assert.Equal("Character4(Clone)", player.name);
		Assert.Equal(-7, player.transform.position.x);
		Assert.DoesNotContain(Host.objects, o => o.GetComponent<SpawnPlayer>());
	}

	[Fact]
	public void TouchesOnTheButtonsSetTheFlagsAndLeftHandSwapsTheGroups()
	{
		Level();
		level.Hold(0.02f, "ControlRight", "ControlUp");
		Assert.True(TouchControl.pressingRight && TouchControl.pressingUp);
		Assert.False(TouchControl.pressingLeft || TouchControl.pressingDown || TouchControl.pressingAction);

		// Fresh() clears the scene and the statics; it sets leftHandControl back to -1, so setting
		// it to 1 here gives the swapped layout when the level is rebuilt
		Fresh();
		Options.leftHandControl = 1;
		Level();
		// with the left-hand layout, jump sits at x -6.2 and right at 5.8, the second checked to
		// three decimal places
		Assert.Equal(-6.2f, level.buttons["ControlJump"].transform.position.x);
		Assert.Equal(5.8f, level.buttons["ControlRight"].transform.position.x, 3);
		level.Hold(0.02f, "ControlJump");
		Assert.True(TouchControl.pressingAction);
	}

	[Fact]
	public void NoJumpInTheAir()
	{
		Level();
		// starts one unit up, in the air, so holding jump must neither set the action flag nor
		// stop the fall
		Put(-6, 1);
		level.Hold(0.1f, "ControlJump");
		Assert.False(TouchControl.pressingAction);
		Assert.True(player.speed.y < 0);
	}

	[Fact]
	public void PlayerWalksStopsAtWallsAndEdgesJumpsAndLands()
	{
		Level();
		Put(-0.5f, -2.5f);
		level.Hold(1, "ControlRight");
		// from x -0.5, a second of walking right stops between 0.4 and 0.51, so a wall or an edge
		// halted it
		Assert.InRange(player.transform.position.x, 0.4f, 0.51f);
		Put(-7.5f, -2.5f);
		level.Hold(1, "ControlLeft");
		Assert.InRange(player.transform.position.x, -8, -7.9f);

		// a 0.2 second jump rises above -1.5; the one second run that follows brings the player
		// back down to -2.5 with jumping allowed again
		level.Hold(0.2f, "ControlJump");
		Assert.True(player.transform.position.y > -1.5f);
		Host.Run(1);
		Assert.Equal(-2.5f, player.transform.position.y, 3);
		Assert.True(Fuzzle.canJump);
	}

	[Fact]
	public void PickupsGiveTheirEffectsAndBurstIntoParticles()
	{
		Level();
		Assert.Equal(1.1f, level.apple.transform.localScale.x);
		// starts below full lives so that the heart's +1 shows up as 3
		player.lives = 2;
		Put(-6, -2.5f);
		// the apple at (-6, -2.5) is taken on that frame and leaves 8 active particles
		Assert.Equal(8, Host.objects.Count(o => o.activeInHierarchy && o.GetComponent<ItemParticle>()));
		Assert.True(level.apple == null);
		Host.Run(1.1f);
		Assert.DoesNotContain(Host.objects, o => o.activeInHierarchy && o.GetComponent<ItemParticle>());

		// the apple has already been taken, so the score sum below has six terms: the apple and
		// these five
		foreach (Pickup pickup in new[] { level.pineapple, level.star, level.heart, level.potion, level.mushroom })
		{
			Put(pickup.transform.position.x, pickup.transform.position.y);
		}
		Assert.Equal(10 + 25 + 250 + 50 + 100 + 10, Options.playerScore);
		Assert.Equal(1, Options.playerStars);
		Assert.Equal(3, player.lives);
		// the range leaves room for the frames that have passed since the 15 seconds of
		// invincibility began
		Assert.InRange(player.invincibleTime, 14.9f, 15);
		Assert.Equal(-1, player.reverseDirection);
		Assert.Equal(1, Sounds.played.Count(clip => clip.name == "StarSound"));
	}

	[Fact]
	public void MushroomSwapsLeftAndRightForFiveSeconds()
	{
		Level();
		// one unit above the walk spot; after that put, holding right moves the player left, and
		// once the 5 seconds are over it moves right again
		Put(-6, 2);
		Put(-5, -2.5f);
		level.Hold(0.5f, "ControlRight");
		Assert.True(player.transform.position.x < -5);
		Host.Run(4.5f);
		float x = player.transform.position.x;
		level.Hold(0.5f, "ControlRight");
		Assert.True(player.transform.position.x > x);
	}

	[Fact]
	public void LadderClimbsUpAndDownSnappedToItsX()
	{
		Level();
		Put(-3.4f, -2.5f);
		// half a second of up from x -3.4 snaps the player to the ladder's x of -3 and climbs to
		// about -1.5
		level.Hold(0.5f, "ControlUp");
		Assert.Equal(-3, player.transform.position.x);
		Assert.Equal(-1.5f, player.transform.position.y, 1);
		level.Hold(1, "ControlDown");
		Assert.Equal(-2.5f, player.transform.position.y, 3);

		// another body coming into the ladder doesn't keep the player climbing once they walk off
		LevelScene.Box("Crate", -3, -2.5f, 0.5f, 0.5f).AddComponent<Rigidbody>();
		// the crate is already inside the ladder when the player walks off to x 0, and canClimb
		// must still be cleared
		Host.Frame();
		Put(0, -2.5f);
		Assert.False(player.canClimb);
	}

	[Fact]
	public void SpikesAndFallingOutCostALifeAndThePlayerComesBack()
	{
		Level();
		// spikes at (3, -1): half a second later the player is dead, lives go from 3 to 2, and
		// heart index 2 swaps to its off image while heart 1 stays on
		Put(3, -1);
		Host.Run(0.5f);
		Assert.True(player.isDead);
		Assert.Equal(2, player.lives);
		Assert.False(level.lives.heartOn[2].activeSelf);
		Assert.True(level.lives.heartOff[2].activeSelf && level.lives.heartOn[1].activeSelf);
		Host.Run(1);
		Assert.False(player.isDead);
		Assert.Equal(-7, player.transform.position.x);

		// x 7 is a fall out of the level, which costs a second life
		Put(7, -2.5f);
		Host.Run(1);
		Assert.Equal(1, player.lives);
	}

	[Fact]
	public void NoDeathOnSpikesWhileInvincible()
	{
		Level();
		// five seconds of invincibility covers the half second spent on the spikes
		player.invincibleTime = 5;
		Put(3, -1);
		Host.Run(0.5f);
		Assert.Equal(3, player.lives);
	}

	[Fact]
	public void LastLifeReturnsToSelection()
	{
		Level();
		player.lives = 1;
		Put(3, -1);
		Host.Run(2.5f);
		Assert.Equal("SelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void SwitchShowsThePortalWhichSavesTheScoreAndLoadsTheNextLevel()
	{
		Level();
		Assert.False(level.portal.activeSelf);
		// the switch spot; pressing up there also raises the score to 25
		Put(-1.3f, 0.5f);
		level.Hold(0.1f, "ControlUp");
		Assert.True(level.switchScript.onFrame.activeSelf);
		Assert.False(level.switchScript.offFrame.activeSelf);
		Assert.True(level.portal.activeSelf);
		Assert.Equal(25, Options.playerScore);

		Put(5, -2.5f);
		level.Hold(0.1f, "ControlUp");
		// the key is built from the theme and the level number that Fresh() sets, "Forest" and 1,
		// and the next scene is the number plus one, padded to three digits
		Assert.Equal(25, PlayerPrefs.GetInt("ForestScore1"));
		Host.Run(1.1f);
		Assert.Equal("Forest002", Application.loadedLevelName);
	}

	[Fact]
	public void LastLevelLeadsToCompletedAndNeverLowersTheBest()
	{
		SelectionScene.levelToLoad = "Ice";
		SelectionScene.levelNumber = 24;
		// a stored best of 9999 against a run score of 50 checks that saving keeps the higher
		// value; level 24 is treated as the last one and leads to Completed
		Options.iceScore[24] = 9999;
		Level();
		Options.playerScore = 50;
		level.portal.SetActive(true);
		Put(5, -2.5f);
		level.Hold(0.1f, "ControlUp");
		Host.Run(1.1f);
		Assert.Equal(9999, PlayerPrefs.GetInt("IceScore24"));
		Assert.Equal(0, PlayerPrefs.GetInt("ForestScore24"));
		Assert.Equal("Completed", Application.loadedLevelName);
	}

	[Fact]
	public void PlatformsTurnAtTheBoundsAndAtSolidsAndPause()
	{
		Level();
		MovingPlatform platform = level.platform.GetComponent<MovingPlatform>();
		// a platform at x 8 heading right must turn back; it stays at 8 for 0.7 seconds and then
		// moves below 7.99
		platform.direction = 1;
		level.platform.transform.position = new Vector3(8, 2, 0);
		Host.Frame();
		Assert.Equal(-1, platform.direction);
		Host.Run(0.7f);
		Assert.Equal(8, level.platform.transform.position.x, 2);
		Host.Run(0.2f);
		Assert.True(level.platform.transform.position.x < 7.99f);

		// a block at x 1 turns a platform that sits at 0.2 and is heading right
		LevelScene.Box("Block", 1, 2, 1, 1, 10);
		platform.direction = 1;
		level.platform.transform.position = new Vector3(0.2f, 2, 0);
		Host.Frame();
		Assert.Equal(-1, platform.direction);
	}

	[Fact]
	public void HudCountsUpToTheScoreAndPulses()
	{
		Level();
		Options.playerScore = 30;
		// within 0.2 seconds the display has counted from 0 up to 30, shown as five digits; the
		// scale read here must differ half a second later
		Host.Run(0.2f);
		Assert.Equal("00030", level.score.GetComponent<TextMesh>().text);
		float scale = level.score.transform.localScale.x;
		Host.Run(0.5f);
		Assert.NotEqual(scale, level.score.transform.localScale.x);
	}

	[Fact]
	public void CompletedMarksTheGameAndNextShowsTheLetter()
	{
		// the Completed component gets its letter, shaman and end sound set by hand, with the
		// letter hidden, before Next is clicked
		Completed completed = new GameObject("Completed").AddComponent<Completed>();
		completed.letter = new GameObject("Letter");
		completed.letter.SetActive(false);
		completed.shaman = new GameObject("Shaman");
		completed.endSound = new AudioClip("End");
		Click(Button("Next"));
		Assert.Equal(1, PlayerPrefs.GetInt("Completed"));
		Assert.False(completed.shaman.activeSelf);
		Assert.True(completed.letter.activeSelf);
		Assert.Equal("End", Sounds.played[0].name);
	}
}
