/*
 * checks that saved progress is read back once per launch. Launch() clears the private static
 * loaded flag, so the next Options component loads what Options.Save() stored, and the same
 * component without that reset leaves the current values alone.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ProgressTests : Scenes
{
	// a new launch of the game: the first Options component of the run loads what was saved
	static void Launch()
	{
		// resetting loaded through reflection makes the next Options component act as the first
		// one of a run
		typeof(Options).GetField("loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		new GameObject("Options").AddComponent<Options>();
		Host.Frame();
	}

	[Fact]
	public void SavedProgressComesBackOnceAtTheNextLaunch()
	{
		Options.playerStars = 7;
		Options.forestScore[3] = 500;
		Options.themeBought[2] = 1;
		Options.musicOn = -1;
		Options.Save();
		Options.playerStars = 0;
		Options.forestScore[3] = 0;
		Options.themeBought[2] = 0;
		Options.musicOn = 1;

		Launch();
		Assert.Equal(7, Options.playerStars);
		Assert.Equal(500, Options.forestScore[3]);
		Assert.Equal(1, Options.themeBought[2]);
		Assert.Equal(-1, Options.musicOn);

		Options.playerStars = 9;
		// with loaded still set, this component loads nothing, so 9 stays
		new GameObject("Options").AddComponent<Options>();
		Host.Frame();
		Assert.Equal(9, Options.playerStars);
	}

	[Fact]
	public void FirstLaunchKeepsTheDefaults()
	{
		Launch();
		Assert.Equal(1, Options.musicOn);
		Assert.Equal(1, Options.soundOn);
		Assert.Equal(-1, Options.leftHandControl);
	}
}
