/*
 * Checks the menu and scene-flow scripts against the host's fakes. Covered are the PlayerPrefs
 * bookkeeping of games played and purchase, and menu buttons keyed by a btn number that load
 * levels, ask for ads or open store links. It also covers the sound and music toggles with their
 * animator triggers, the back key, screen logging, timed loading and round resets. While
 * AppController.isDialogue is set, a tap on a menu button does nothing.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void GamePlayedCountSeedsTheStoreOnFirstLaunchAndReadsItBackLater()
	{
		// On first launch there is no stored count, and the isPurchased of 1 must be overwritten
		// from the store, which receives GamePlayed 1 and GamePurchased 0.
		AppController.gamePlayed = 0;
		AppController.isPurchased = 1;
		Place("Menu").AddComponent<GamePlayedCount>();
		Host.Frame();
		Assert.Equal(0, AppController.isPurchased);
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayed"));
		Assert.True(PlayerPrefs.HasKey("GamePurchased"));
		Assert.Equal(0, PlayerPrefs.GetInt("GamePurchased"));
		Assert.Equal(1, AppController.gamePlayed);

		// Values stored before a new scene are read back into the statics, so PlayerPrefs here
		// outlive Host.NewScene.
		PlayerPrefs.SetInt("GamePlayed", 7);
		PlayerPrefs.SetInt("GamePurchased", 1);
		Host.NewScene();
		Place("Menu").AddComponent<GamePlayedCount>();
		Host.Frame();
		Assert.Equal(7, AppController.gamePlayed);
		Assert.Equal(1, AppController.isPurchased);
		Assert.Equal(1, Calls("generateGAEvent(UX, GamePlayed, 7, null)"));
	}

	static BtnTouch MenuButton(int btn)
	{
		BtnTouch button = Place("Button").AddComponent<BtnTouch>();
		button.btn = btn;
		// Every menu button gets its own ad object.
		button.chartBoostStatic = AdObject();
		Host.Frame();
		return button;
	}

	[Fact]
	public void PlayAsksForTheAdAndLoadsTheCandyScene()
	{
		MenuButton(2);
		TapAt(0, 0);
		// btn 2 is Play: it makes one ad request named play, then loads level 2.
		Assert.Equal(new[] { "play" }, Ads.asked);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Calls("playSound(0, False)"));
	}

	[Fact]
	public void MoreGamesAndRateUsSendTheirEventAndOpenTheStore()
	{
		MenuButton(1);
		TapAt(0, 0);
		Assert.Equal(1, Calls("generateGAEvent(UX, touch, MoreGames, null)"));
		Assert.StartsWith("market://search", Application.openedURL);

		Host.NewScene();
		MenuButton(3);
		TapAt(0, 0);
		Assert.Equal(1, Calls("generateGAEvent(UX, touch, RateUs, null)"));
		Assert.StartsWith("market://details", Application.openedURL);
		// The level is still -1, as before any load, so neither store button loads a level.
		Assert.Equal(-1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonIsSilentWithSoundOffAndIgnoresTapsOffItOrUnderADialogue()
	{
		MenuButton(2);
		AppController.isSound = false;
		TapAt(0, 0);
		Assert.Equal(0, Calls("playSound"));
		Assert.Equal(2, Application.loadedLevel);

		// Cleared to -1 so that any later load would show.
		Application.loadedLevel = -1;
		TapAt(2, 2);
		AppController.isDialogue = true;
		TapAt(0, 0);
		Assert.Equal(-1, Application.loadedLevel);
		// Only the first tap reached the ad.
		Assert.Single(Ads.asked);
	}

	static void Toggles(out GameObject sound, out GameObject music)
	{
		// The toggles sit two units either side of the origin, so each tap at (-2, 0) or (2, 0)
		// meets exactly one of them.
		sound = Place("Sound", -2);
		sound.AddComponent<Animator>();
		sound.AddComponent<SoundBtn>();
		music = Place("Music", 2);
		music.AddComponent<Animator>();
		music.AddComponent<MusicBtn>();
		Host.Frame();
	}

	[Fact]
	public void SoundAndMusicTogglesFlipTheirSettingAndTrigger()
	{
		Toggles(out GameObject sound, out GameObject music);

		TapAt(-2, 0);
		Assert.False(AppController.isSound);
		TapAt(2, 0);
		Assert.False(AppController.isMusic);
		// Turning music off also pauses AudioListener, and turning it back on releases it.
		Assert.True(AudioListener.pause);
		Assert.Equal(1, Calls("playSound"));

		TapAt(-2, 0);
		TapAt(2, 0);
		Assert.True(AppController.isSound && AppController.isMusic);
		Assert.False(AudioListener.pause);
		// Each toggle fires Off and then On, one trigger per tap, so none fires at start while
		// both settings are on.
		Assert.Equal(new[] { "Off", "On" }, Triggers(sound));
		Assert.Equal(new[] { "Off", "On" }, Triggers(music));
	}

	[Fact]
	public void TogglesThatAreOffShowOffAtStart()
	{
		AppController.isSound = AppController.isMusic = false;
		Toggles(out GameObject sound, out GameObject music);
		// A setting that starts off fires Off once before any tap.
		Assert.Equal(new[] { "Off" }, Triggers(sound));
		Assert.Equal(new[] { "Off" }, Triggers(music));
	}

	static void Escape()
	{
		Input.keyDown = KeyCode.Escape;
		Host.Frame();
	}

	[Fact]
	public void BackKeyQuitsFromTheMenuAndGoesBackElsewhereButNotUnderADialogue()
	{
		EscapeKey menu = Place("Back", collider: false).AddComponent<EscapeKey>();
		Escape();
		// -1 is Unity's SleepTimeout.NeverSleep; with the default escapebtn, the key also asks to
		// quit.
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.True(Application.quitRequested);

		Application.quitRequested = false;
		// escapebtn 3 goes back to level 2 instead of quitting.
		menu.escapebtn = 3;
		Escape();
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Application.quitRequested);

		AppController.isDialogue = true;
		Escape();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ScreenLogSendsOneScreenViewAtStart()
	{
		Place("Log", collider: false).AddComponent<GAScreenLog>().screenName = "Candy";
		Host.Frame();
		// Two frames but only one screen view, so the view is sent once, not every frame.
		Host.Frame();
		Assert.Equal(new[] { "GoogleAnalytics.generateGAScreenView(Candy)" }, AndroidJavaObject.calls);
	}

	[Fact]
	public void LoadingWaitsFiveSecondsThenLoadsItsLevel()
	{
		Time.deltaTime = 1;
		Place("Loading", collider: false).AddComponent<Loading>().btn = 1;
		// Five one-second frames leave the level unloaded, and the sixth loads level btn, which is
		// 1.
		for (int i = 0; i < 5; i++) Host.Frame();
		Assert.Equal(-1, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuButtonLoadsTheMenuWhichShowsItsAdOnce()
	{
		AppController.isLastScene = true;
		Place("Menu").AddComponent<mainMenuBtn>().btn = 1;
		Host.Frame();
		TapAt(0, 0);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(AppController.isLastScene);

		// Two menu scenes, each with an ad object, ask for the main-menu ad only once in all.
		for (int scene = 0; scene < 2; scene++)
		{
			Host.NewScene();
			AdObject();
			Host.Frame();
		}
		Assert.Equal(new[] { "main menu" }, Ads.asked);
	}

	[Fact]
	public void NextButtonLoadsItsLevel()
	{
		Place("Next").AddComponent<NextBtn>().btn = 4;
		Host.Frame();
		TapAt(0, 0);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void RoundResetsAllowDraggingAndStopEating()
	{
		// Reset and ResetD are checked the same way: each starts with dragging off and eating on,
		// and must flip both.
		foreach (bool d in new[] { false, true })
		{
			AppController.itemDrag = false;
			AppController.isEating = true;
			GameObject o = Place("Reset", collider: false);
			if (d) o.AddComponent<ResetD>(); else o.AddComponent<Reset>();
			Host.Frame();
			Assert.True(AppController.itemDrag);
			Assert.False(AppController.isEating);
		}
	}
}
