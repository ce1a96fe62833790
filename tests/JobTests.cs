/*
 * Every test reaches the menu or a run through the base class helpers, feeds timed commands, and
 * checks scene names, shown objects, texts, PlayerPrefs and the captured sound, music, ads and
 * analytics lines. Assertions sit between waits, so each depends on when the game's own delays,
 * invokes and coroutines fire; moving a delay in the game means moving the matching wait here.
 */
using AlraTec;
using EazyTools.SoundManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, played from the start as a player would.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void StartUpShowsLoadingProgressThenOpensTheMenu()
	{
		// Starts preload directly, since StartMenu's 1.5 s wait would pass the loading bar;
		// loading follows by 0.3 s, the menu by 1.3 s.
		UnityEngine.SceneManagement.SceneManager.Start("preload");
		Do("wait 0.1");
		Assert.Equal("ENDLESS RUNNER", Text("Title"));
		Assert.InRange(GameObject.Find("ProgressBar").GetComponent<Image>().fillAmount, 0.01f, 0.25f);
		Assert.Matches("^LOADING [1-9][0-9]?%$", Text("ProgressText"));
		Do("wait 0.2");
		Assert.Equal("loading", Scene);
		Do("wait 1");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void MenuShowsScoreAndVersionAndPlayGoesToTheGame()
	{
		PlayerPrefs.SetInt("Score", 42);
		StartMenu();
		Assert.Equal("Score: 42 m", Text("Score"));
		Assert.Equal("1.0.0", Text("ConfigVersion"));
		// Prefs start empty, so these values show that reaching the menu stores music volume 1 and
		// sound volume 0.5.
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundVolume"));
		// The first Escape only closes the open settings panel; the second, with nothing open,
		// quits.
		Do("press Settings", "key escape");
		Assert.False(Shown("SettingsPanel"));
		Assert.False(Application.quitting);
		Do("key escape");
		Assert.True(Application.quitting);
		// The switch to the loading scene comes between 0.9 and 1.1 s after Play.
		Do("press Play", "wait 0.9");
		Assert.Contains("[sound] PlayClick", Output);
		Assert.Equal("menu", Scene);
		Do("wait 0.2");
		Assert.Equal("loading", Scene);
		Do("wait 1");
		Assert.Equal("game", Scene);
	}

	[Fact]
	public void VolumesAreSavedSwitchedAndAppliedOnEachSceneChange()
	{
		StartMenu();
		Do("press Settings", "slide MusicSlider 0.4", "release MusicSlider", "press SoundSwitch");
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.True(Shown("SoundOff"));
		Assert.False(Shown("MusicOff"));
		Do("press CloseSettings", "press Play", "wait 2.2");
		Assert.Contains("[music] GameMusic", Output);
		Assert.Equal(0f, SoundManager.globalUISoundsVolume);
		Do("wait 0.1", "screen");
		Assert.Contains("volume 0.12 pitch 1.00", Output);
		// SoundSwitch turned sound from 0.5 to 0 in settings; pressed again in the pause menu it
		// brings back 0.5.
		Do("press Pause", "press SoundSwitch");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.False(Shown("SoundOff"));
		Do("press Menu", "wait 1.1");
		Assert.Equal("menu", Scene);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(2, Count("[music] MenuMusic"));
	}

	[Fact]
	public void NoAdsPurchaseAnswersUnpaidAndARestoreHidesTheAds()
	{
		StartMenu();
		Do("net off", "press NoAds");
		Assert.True(Shown("NoNetPanel"));
		Do("press NoNetClose", "net on", "press NoAds", "cross");
		Assert.Equal(2, Count("not paid"));
		Assert.Equal(2, Count("[ads] OnInterstitialFinished"));
		Assert.True(PlayerPrefs.HasKey("NoAdsTimeMarker"));
		// Marks the no-ads item bought; within 2.1 s the game stores NoAds and hides its button,
		// and the banner goes 3 s later.
		DDDStoreManager.Instance.nonconsumables[0].bought = true;
		Do("wait 2.1");
		Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
		Assert.False(Shown("NoAds"));
		Assert.True(Ad.Banner.IsAdDisabled());
		Do("wait 3");
		Assert.False(Shown("Banner"));
	}

	[Fact]
	public void RunningCountsMetresSpeedsUpAndLaysTheWorld()
	{
		StartGame();
		// Enough hearts that collisions cannot end the 80 s run before the checks.
		Hero.HeartCount = 1000;
		Do("wait 80");
		Assert.Equal(Hero.Distance + " m", Text("Distance"));
		Assert.True(Hero.Distance > 100);
		Assert.Contains("[analytics] Distance_gone distance=100", Output);
		Assert.Equal(0.06f, Hero.AccelerationCfc, 4);
		var cities = Object.FindObjectsOfType<DestroyCity>();
		Assert.InRange(cities.Length, 1, 3);
		Assert.All(cities, c => Assert.True(c.transform.position.z > Hero.transform.position.z - 37));
		Assert.InRange(Object.FindObjectsOfType<BlockChange>().Length, 10, 100);
		Assert.InRange(RenderSettings.fogEndDistance, 30, 60);
		var sky = GameObject.Find("Sky");
		Assert.NotEqual(Color.white, sky.GetComponent<Image>().color);
		Assert.InRange(sky.transform.localPosition.x, -20, -0.001f);
	}

	[Fact]
	public void TappedBlockSwitchesAndTheHeroClearsItOrHitsIt()
	{
		StartGame();
		var block = NextBlock();
		// Action is 0 or 1; a tap flips it and colours the block for jump (1) or slide (0).
		int action = block.Action;
		Tap(block);
		Assert.Contains("[sound] ChangeColor", Output);
		Assert.True(block.GetComponent<TweenPosition>().enabled);
		Do("wait 0.1");
		Assert.Equal(1 - action, block.Action);
		Assert.Equal(block.Action == 1 ? test2._colorJump : test2._colorSlide, block.GetComponent<Renderer>().material.color);
		// Setting the needed action lets the hero clear the block with no heart lost; the next
		// block then gets the wrong action and costs one heart.
		block.Action = block.NeedAction;
		Do("wait 12");
		Assert.Equal(3, Hero.HeartCount);
		Assert.Contains("[sound] Success", Output);
		block = NextBlock();
		block.Action = 1 - block.NeedAction;
		Do("wait 12");
		Assert.Equal(2, Hero.HeartCount);
		Assert.Contains("[sound] BlowBlock", Output);
	}

	[Fact]
	public void LosingAllHeartsOffersOneContinueThenEndsTheRun()
	{
		StartGame();
		Do("wait 4");
		// Three hits from three hearts offer a continue with time stopped; Video restores one
		// heart, and the next loss ends the run, saving the distance as Score.
		Hit();
		Assert.Equal("2", Text("Hearts"));
		Assert.Contains("[sound] Fail", Output);
		Assert.True(Shown("RedFlash"));
		Hit();
		Hit();
		Assert.True(Shown("ContinueUI"));
		Assert.Equal(0, Time.timeScale);
		Do("press Video");
		Assert.False(Shown("ContinueUI"));
		Assert.Equal(1, Hero.HeartCount);
		Assert.Equal(1, Time.timeScale);
		Hit();
		Assert.False(Shown("ContinueUI"));
		Assert.True(Shown("WinUI"));
		Assert.Equal(Hero.Distance, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void HoldingSlowTimeDrainsEnergyNarrowsViewAndLowersPitch()
	{
		StartGame();
		Do("wait 1", "hold SlowButton", "wait 0.5");
		// While held, time runs at 0.4, energy falls below 0.8 of its bar and the view narrows
		// below 58 degrees.
		Assert.Equal(0.4f, Time.timeScale);
		Assert.True(Hero.FillTimeEnergy.fillAmount < 0.8f);
		Assert.True(Hero.cameramain.fieldOfView < 58);
		Do("screen");
		Assert.Matches("pitch 0\\.8", Output);
		Do("release SlowButton", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("[sound] SlowOff", Output);
		float energy = Hero.TimeEnergy;
		Do("wait 0.5");
		Assert.True(Hero.TimeEnergy > energy);
	}

	[Fact]
	public void PauseFreezesTimeAndNavigationGoesThroughLoading()
	{
		StartGame();
		Do("wait 4", "press Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Distance: " + Hero.Distance + " m", Text("PauseDistance"));
		Do("press Back");
		Assert.Equal(1, Time.timeScale);
		// Losing focus, pausing the application and showing an interstitial each open the pause
		// menu.
		Do("focus off");
		Assert.True(Shown("PauseUI"));
		Do("press Back", "pause on");
		Assert.True(Shown("PauseUI"));
		Do("press Back");
		Ad.Interstitial.ShowInterstitial();
		Assert.True(Shown("PauseUI"));
		Do("press Restart", "wait 0.1");
		Assert.Equal("loading", Scene);
		Do("wait 1.1", "key escape", "wait 1.2");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void NewPlayerIsTaughtToTapTheBlockAndThenGetsReady()
	{
		// Without the Tutorial pref, help text shows first, then ten seconds in time freezes and a
		// hand points at a tagged block; tapping it resumes time.
		StartGame(false);
		Do("wait 3");
		Assert.StartsWith("Tap the block", Text("HelpText"));
		Do("wait 7");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Hand"));
		var block = GameObject.Find("TutorialBlock").GetComponent<BlockPreferences>().blockChange;
		Assert.Equal("ClickableBlock", block.tag);
		Tap(block);
		Assert.Equal(1, Time.timeScale);
		// A hit during the tutorial costs no heart.
		Hit();
		Assert.Equal(3, Hero.HeartCount);
		Do("wait 7");
		Assert.Contains("[sound] Success", Output);
		Assert.Equal("", Text("HelpText"));
		// Finishing the tutorial saves it, plays GetReady and schedules SpeedInc.
		Do("wait 11");
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.Contains("[sound] GetReady", Output);
		Assert.True(GenerateBlocks.instance.IsInvoking("SpeedInc"));
	}
}
