/*
 * Drives the menu scene and the level-select scene through Session, one fresh prefs file per test,
 * seeding only the keys passed to the constructor. It then checks three things: the event lines
 * that Play returns, the stored PlayerPrefs values, and which named scene objects are active. Play
 * returns only the text printed by its own commands, so each Assert.Contains covers just that
 * call. Find looks objects up by name in the current scene list, so a lookup made after a scene
 * load sees the new scene.
 */
using UnityEngine;
using Xunit;

/// <summary>Scene 0 (menu), scene 1 (level select) and the ads, played as a player taps them.</summary>
public class MenuTests
{
	[Fact]
	public void PlayButtonLoadsTheLevelSelect()
	{
		using Session game = new Session();
		Assert.Contains("[scene] 1 loaded", game.Play("click PlayButton"));
		Assert.Equal(1, Engine.loadedLevel);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		using Session game = new Session();
		Assert.Contains("[app] opens https://play.google.com/store/apps/developer", game.Play("click MoreGamesButton"));
	}

	[Fact]
	public void SoundButtonsSaveAndSwap()
	{
		using Session game = new Session(("Music", 1));
		Assert.True(Session.Find("SoundOffButton").activeSelf);
		Assert.False(Session.Find("SoundOnButton").activeSelf);

		game.Play("click SoundOffButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Session.Find("SoundOnButton").activeSelf);
		Assert.False(Session.Find("SoundOffButton").activeSelf);

		// Switching sound back to 0 also forces Music to 0 and shows the music-off button, even
		// though Music was seeded as 1.
		game.Play("click SoundOnButton");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(Session.Find("SoundOffButton").activeSelf);
		Assert.True(Session.Find("MusicOffButton").activeSelf);
		Assert.False(Session.Find("MusicOnButton").activeSelf);
	}

	[Fact]
	public void MusicButtonsSaveSwapAndPlay()
	{
		using Session game = new Session(("Sound", 1));
		AudioSource music = Session.Get<AudioSource>("MainMenu");
		Assert.False(music.isPlaying);

		// The returned text covers both commands, so the audio line may come from either the click
		// or the one-second wait.
		Assert.Contains("[audio] MainMenu plays MenuMusic", game.Play("click MusicOffButton", "wait 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(Session.Find("MusicOnButton").activeSelf);
		Assert.True(music.isPlaying);

		Assert.Contains("[audio] MainMenu stops MenuMusic", game.Play("click MusicOnButton", "wait 1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.True(Session.Find("MusicOffButton").activeSelf);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void MenuMusicFollowsMusicWhateverSound()
	{
		using Session game = new Session(("Sound", 0), ("Music", 1));
		game.Play("wait 1");
		Assert.True(Session.Get<AudioSource>("MainMenu").isPlaying);
		Assert.True(Session.Find("MusicOnButton").activeSelf);
	}

	[Fact]
	public void EscapeQuits()
	{
		using Session game = new Session();
		Assert.Contains("[app] quits", game.Play("key escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AdsManagerAnswersAdMobAndUnityAds()
	{
		using Session game = new Session();
		AdmobMIRETRA banner = Session.Get<AdmobMIRETRA>("AdmobMIRETRAObject");
		Assert.True(banner.bannerShown);

		GameObject ads = Session.Find("AdsManger");
		ads.SendMessage("HideAdmobBanner");
		Assert.False(banner.bannerShown);

		string shown = game.Play("click PlayButton");
		Assert.Contains("[ads] AdMob banner shown", shown);
		Assert.Contains("[ads] AdMob interstitial shown", shown);
		Assert.Contains("[ads] Unity Ads initialized for game ExampleGameID", shown);
		Assert.True(Session.Get<AdmobMIRETRA>("AdmobMIRETRAObject").bannerShown);

		// SendMessage runs outside Play, so its print is caught by pointing Console at a fresh
		// writer; Dispose still restores the console saved before the test.
		System.IO.StringWriter video = new System.IO.StringWriter();
		System.Console.SetOut(video);
		Session.Find("AdsManger").SendMessage("ShowunityAd");
		Assert.Contains("[ads] Unity Ads video shown", video.ToString());
	}

	[Fact]
	public void UnlockedLevelsShow()
	{
		using Session game = new Session(("LeveltoUnlock", 3));
		game.Play("click PlayButton");
		for (int n = 1; n <= 3; n++) Assert.True(Session.Find("L" + n + "Button").activeSelf);
		Assert.False(Session.Find("Lock2").activeSelf);
		Assert.False(Session.Find("Lock3").activeSelf);
		Assert.False(Session.Find("L4Button").activeSelf);
		Assert.True(Session.Find("Lock4").activeSelf);
	}

	[Fact]
	public void FirstRunSeedsLevelToUnlockInGameplay()
	{
		using Session game = new Session();
		game.Play("click PlayButton");
		Assert.Equal(1, PlayerPrefs.GetInt("StartUP"));
		Assert.True(Session.Find("L1Button").activeSelf);

		game.Play("click L1Button", "wait 5");
		Assert.Equal(1, PlayerPrefs.GetInt("LeveltoUnlock"));
		Assert.Equal(2, PlayerPrefs.GetInt("StartUP"));
	}

	[Fact]
	public void LevelsAboveTenShowAsTen()
	{
		using Session game = new Session(("LeveltoUnlock", 12));
		game.Play("click PlayButton");
		Assert.True(Session.Find("L9Button").activeSelf);
		Assert.False(Session.Find("Lock9").activeSelf);
		Assert.True(Session.Find("L10Button").activeSelf);
		Assert.False(Session.Find("Lock10").activeSelf);
	}

	[Fact]
	public void PickingALevelLoadsItThroughTheLoadingBar()
	{
		using Session game = new Session(("LeveltoUnlock", 2));
		// Picking level 2 stores LevelNumber 2 and swaps the select panel for the loading panel
		// before any time passes.
		game.Play("click PlayButton", "click L2Button");
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
		Assert.False(Session.Find("LevelSelecPanel").activeSelf);
		Assert.True(Session.Find("LoadingPanel").activeSelf);

		UIProgressBar bar = Session.Get<UIProgressBar>("LoadingBar");
		float before = bar.value;
		game.Play("wait 2");
		Assert.True(bar.value > before);
		// After three seconds in total the bar reads 1 within three decimal places, and two more
		// seconds load scene 2 with level 2's enemies active.
		game.Play("wait 1");
		Assert.Equal(1f, bar.value, 3);

		Assert.Contains("[scene] 2 loaded", game.Play("wait 2"));
		Assert.True(Session.Find("L2Enemies").activeSelf);
	}

	[Fact]
	public void BackGoesHome()
	{
		using Session game = new Session();
		game.Play("click PlayButton");
		Assert.Contains("[scene] 0 loaded", game.Play("click BackHomeButton"));
	}
}
