/*
 * drives the title and options menus through the Scenes helpers: each button is created and
 * started with Button(), pressed with Click(), and time is advanced with Host.Run() before the
 * test checks the loaded scene, the saved prefs, the opened links, the toggle texts and the sounds
 * played. Tests that press several buttons in turn call Fresh() between them, which resets the
 * scene, PlayerPrefs and the statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scenes
{
	[Fact]
	public void TitleButtonsFadeToTheirScenes()
	{
		// each button fades first, so no scene is loaded at 0.9 seconds and the target scene is
		// loaded by 1.1
		foreach (var (name, scene) in new[] { ("Credits", "Credits"), ("Options", "Options"), ("Exit", "Title"), ("Play", "SelectionScene") })
		{
			Fresh();
			Click(Button(name));
			Host.Run(0.9f);
			Assert.Equal("", Application.loadedLevelName);
			Host.Run(0.2f);
			Assert.Equal(scene, Application.loadedLevelName);
		}
		// Fresh() wipes PlayerPrefs on every round, so this 1 comes from Play, the last pair
		Assert.Equal(1, PlayerPrefs.GetInt("Played"));
	}

	[Fact]
	public void ThirdPlayResetsTheCounterAndLoadsNothing()
	{
		// this Play is the third, so the counter is saved as 0 and no scene loads
		Options.timesPlayed = 2;
		Click(Button("Play"));
		Host.Run(1.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("Played"));
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void LinksOpenAgainWhenTheAppDidNotPause()
	{
		foreach (string name in new[] { "Facebook", "Twitter", "iTunes" })
		{
			Fresh();
			Click(Button(name));
			Assert.Single(Application.openedURLs);
			// after about a second the same link opens a second time, unless the app paused in
			// between
			Host.Run(1.1f);
			Assert.Equal(2, Application.openedURLs.Count);
			Assert.Single(Application.openedURLs.Distinct());
		}
		Fresh();
		Click(Button("Facebook"));
		// a pause inside that second stops the second open
		Host.Broadcast("OnApplicationPause");
		Host.Run(1.1f);
		Assert.Single(Application.openedURLs);
	}

	[Fact]
	public void SettingsToggleAndSoundOffSilencesClicks()
	{
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicVolume>().maxVolume = 0.8f;
		GameObject musicToggle = Button("MusicToggle"), soundToggle = Button("SoundToggle"), leftToggle = Button("LeftToggle");
		Assert.Equal("On", musicToggle.GetComponent<TextMesh>().text);
		Assert.Equal(0.8f, music.GetComponent<AudioSource>().volume);

		Click(musicToggle);
		Assert.Equal(-1, Options.musicOn);
		Assert.Equal("Off", musicToggle.GetComponent<TextMesh>().text);
		Assert.Equal(0, music.GetComponent<AudioSource>().volume);

		Click(soundToggle);
		Click(leftToggle);
		Assert.Equal("Off", soundToggle.GetComponent<TextMesh>().text);
		Assert.Equal(1, Options.leftHandControl);
		Assert.Equal("On", leftToggle.GetComponent<TextMesh>().text);
		// three clicks but two sounds: the music and sound toggles play, and the left toggle,
		// pressed after sound was turned off, is silent
		Assert.Equal(2, Sounds.played.Count);
	}

	[Fact]
	public void ClickPulsesTheButtonAndItEasesBack()
	{
		GameObject button = Button("GetMoreStars");
		Click(button);
		Assert.InRange(button.transform.localScale.x, 1.15f, 1.2f);
		Host.Run(3);
		Assert.InRange(button.transform.localScale.x, 1, 1.02f);
	}

	[Fact]
	public void SecondClickWithinHalfASecondIsIgnored()
	{
		GameObject button = Button("Play");
		Click(button);
		// an immediate second click counts no play and plays no sound
		Click(button);
		Assert.Equal(1, Options.timesPlayed);
		Assert.Single(Sounds.played);
	}

	[Fact]
	public void ScenesFadeInAndFadeOutBeforeLoading()
	{
		Renderer quad = new GameObject("Fade").AddComponent<Renderer>();
		quad.gameObject.AddComponent<ScreenFade>();
		new GameObject("Options").AddComponent<Options>();
		GameObject exit = Button("Exit");
		// the fade quad starts nearly opaque and is clear after 1.1 seconds; after Exit it is half
		// faded at 0.5 seconds and the scene is loaded at 1.1
		Assert.InRange(quad.material.color.a, 0.9f, 1);
		Host.Run(1.1f);
		Assert.Equal(0, quad.material.color.a);

		Click(exit);
		Host.Run(0.5f);
		Assert.InRange(quad.material.color.a, 0.4f, 0.7f);
		Host.Run(0.6f);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void MessageIsRemovedByAClick()
	{
		MessageDestroy message = LevelScene.Box("NoStars", 0, 0, 1, 1).AddComponent<MessageDestroy>();
		Click(message.gameObject);
		// the == comparison is what checks that the click removed the message
		Assert.True(message == null);
	}
}
