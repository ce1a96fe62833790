/*
 * Exercises the game's rules in a running scene through helpers inherited from GameTest. Each test
 * starts a game and drives it in one of three ways: script commands passed to Do, direct writes to
 * Hero fields, or messages sent to scene objects. It then asserts on scene objects, PlayerPrefs,
 * Time.timeScale and the captured Output log. The desktop test sets Scenes.Desktop before
 * StartGame, and every other test calls StartGame first.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on: block groups, hand-over, records, offers, slow time, pause,
/// analytics, stage colours, rewarded videos, parameters and the tutorial's edges.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void BlockGroupsStartGentleThenGrowWithDifficulty()
	{
		StartGame();
		// Hearts are raised so the run can take hits while the hero is placed far down the track
		// and blocks keep spawning.
		Hero.HeartCount = 1000;
		Hero.transform.position = new Vector3(0, 0.5f, 1500);
		Do("wait 3");
		// Only clones are kept, sorted by z, so k walks them in track order through blocks, filler
		// pieces and gaps.
		var pieces = UnityEngine.Object.FindObjectsOfType<BlockPreferences>().Where(p => p.gameObject.name.EndsWith("(Clone)"))
			.OrderBy(p => p.transform.position.z).ToList();
		int k = 0;
		for (int difficult = 0; difficult < 10; difficult++)
			for (int i = 0; i <= (difficult < 3 ? 0 : difficult); i++)
			{
				var block = pieces[k++].blockChange;
				var name = block.transform.parent.gameObject.name;
				bool slide = name.StartsWith("Slide");
				Assert.Equal(slide ? 0 : 1, block.NeedAction);
				// The character right after "Block" in the parent's name may only be "0" up to
				// difficulty 6; above that, slides allow "1" and other blocks "1" or "2".
				Assert.Contains(name[name.IndexOf("Block") + 5], difficult <= 6 ? "0" : slide ? "1" : "12");
				// Only the first and odd-indexed blocks must start with the action opposite to
				// NeedAction.
				if (i % 2 == 1 || i == 0)
					Assert.Equal(1 - block.NeedAction, block.Action);
				// Only the final block of a group of difficulty 3 or more is marked lastBlock, and
				// only when it is a slide.
				Assert.Equal(slide && i == difficult && difficult >= 3, block.lastBlock);
				if (block.lastBlock)
					Assert.Equal(1, block.ActionVariable);
				// Each block is followed by one filler named by its kind.
				string after = slide ? "EmptyLong" : block.ActionVariable == 0 ? "EmptyShort" : "Empty";
				Assert.Equal(after + "(Clone)", pieces[k++].gameObject.name);
				// A closing gap of one Empty follows groups below difficulty 3, and two follow the
				// last block of larger groups.
				if (difficult < 3 || i == difficult)
					for (int e = difficult < 3 ? 1 : 2; e > 0; e--)
						Assert.Equal("Empty(Clone)", pieces[k++].gameObject.name);
			}
	}

	[Fact]
	public void DesktopHeroActsOnZWithTheActionOfTheCurrentBlock()
	{
		Scenes.Desktop = true;
		StartGame();
		var block = NextBlock();
		block.Action = 1 - block.NeedAction;
		// Waiting in 0.05 s steps until the block is within 1.5 units lets Hero.block switch to
		// it.
		while (block.transform.position.z - Hero.transform.position.z > 1.5f)
			Do("wait 0.05");
		Assert.Same(block, Hero.block);
		Assert.Equal(block.Action, test2.ActionHero);
		Tap(block);
		Do("wait 0.05");
		Assert.Equal(block.NeedAction, test2.ActionHero);
		// After the tap the action is right, so z costs no heart; the second block keeps the wrong
		// action and drops hearts from 3 to 2.
		Do("key z", "wait 2");
		Assert.Equal(3, Hero.HeartCount);
		block = NextBlock();
		block.Action = 1 - block.NeedAction;
		while (block.transform.position.z - Hero.transform.position.z > 1)
			Do("wait 0.05");
		Do("key z", "wait 2");
		Assert.Equal(2, Hero.HeartCount);
	}

	[Fact]
	public void OnlyAStrictlyGreaterDistanceIsARecord()
	{
		StartGame();
		Do("wait 4");
		// A stored score equal to the distance is a tie, so it shows LoseUI; one less shows WinUI
		// and saves the new distance.
		PlayerPrefs.SetInt("Score", Hero.Distance);
		ButtonController.instance.Lose();
		Assert.True(Shown("LoseUI"));
		Assert.False(Shown("WinUI"));
		PlayerPrefs.SetInt("Score", Hero.Distance - 1);
		ButtonController.instance.Lose();
		Assert.True(Shown("WinUI"));
		Assert.Equal(Hero.Distance, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void InappOfferOpensAtMostOnceEveryNoAdsTimer()
	{
		StartGame();
		Hero.ShowInappPanel();
		Assert.True(Shown("InappPanel"));
		Do("press InappNo");
		Assert.False(Shown("InappPanel"));
		Hero.ShowInappPanel();
		Assert.False(Shown("InappPanel"));
		// A marker 121 s old is past the 120 s NoAdsTimer, so the panel may open again.
		PlayerPrefs.SetString("NoAdsTimeMarker", Convert.ToString(DateTime.Now.AddSeconds(-121)));
		Hero.ShowInappPanel();
		Assert.True(Shown("InappPanel"));
		Do("press InappNo");
		PlayerPrefs.SetString("NoAdsTimeMarker", Convert.ToString(DateTime.Now.AddSeconds(-121)));
		// Right after an interstitial the panel stays shut even with an old marker.
		AlraTec.Ad.Interstitial.ShowInterstitial();
		Hero.ShowInappPanel();
		Assert.False(Shown("InappPanel"));
	}

	[Fact]
	public void SlowTimeStopsWhenEnergyRunsOutAndFreezesWithNoHearts()
	{
		StartGame();
		// Two seconds of holding drains the energy, so slow time ends by itself.
		Do("wait 1", "hold SlowButton", "wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Hero.slowTime);
		Assert.True(Hero.TimeEnergy < 0.05f);
		Do("release SlowButton", "hold SlowButton");
		Assert.Equal(1, Time.timeScale);
		Hero.HeartCount = 0;
		Do("release SlowButton");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void SecondPauseKeepsTheSavedTimeScale()
	{
		StartGame();
		// The second Pause must not overwrite the saved 0.4 scale, so Back restores slow time.
		Do("wait 1", "hold SlowButton", "press Pause", "press Pause", "press Back");
		Assert.Equal(0.4f, Time.timeScale);
	}

	[Fact]
	public void OneDistanceMilestoneIsReportedPerTick()
	{
		StartGame();
		// At z 250 both the 100 and 200 milestones are due, but each FixedUpdate reports just one.
		Hero.transform.position = new Vector3(0, 0.5f, 250);
		Engine.Broadcast("FixedUpdate");
		Assert.Equal(1, Count("Distance_gone distance=100"));
		Assert.Equal(0, Count("Distance_gone distance=200"));
		Engine.Broadcast("FixedUpdate");
		Assert.Equal(1, Count("Distance_gone distance=200"));
	}

	[Fact]
	public void StageColoursStopAtTheLastOfMaxColors()
	{
		StartGame();
		Hero.HeartCount = 1000;
		Hero.transform.position = new Vector3(0, 0.5f, 1000);
		Do("wait 4");
		Assert.DoesNotContain("[exception]", Output);
		// Far past the last stage, the sky keeps its final colour, compared to one decimal place.
		var sky = GameObject.Find("Sky").GetComponent<Image>().color;
		Assert.Equal(0.2f, sky.r, 1);
		Assert.Equal(0.4f, sky.b, 1);
	}

	[Fact]
	public void ClosedRewardedVideoContinuesOnlyAfterARewardOrTenSeconds()
	{
		var listener = "AlraTecAdListener";
		StartGame();
		Hero.HeartCount = 1;
		Hit();
		Hero.Rew_Start();
		// A reward before the close continues the run with the one heart left.
		GameObject.Find(listener).SendMessage("OnRewardedVideoSuccess", 1);
		GameObject.Find(listener).SendMessage("OnRewardedVideoClosed");
		Assert.Equal(1, Hero.HeartCount);
		Hero.Rew_Start();
		GameObject.Find(listener).SendMessage("OnRewardedVideoClosed");
		Assert.False(Shown("ContinueUI"));
		Assert.Equal(1, Hero.HeartCount);
		Assert.True(Shown("WinUI") || Shown("LoseUI"));
		Do("press Restart", "wait 1.2");
		Hero.HeartCount = 1;
		Hit();
		Hero.Rew_Start();
		// Moving the private rew_t1 ten seconds back makes the close count as coming after ten
		// seconds.
		typeof(test2).GetField("rew_t1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Hero, DateTime.Now.AddSeconds(-10));
		Do("wait 0.1");
		GameObject.Find(listener).SendMessage("OnRewardedVideoClosed");
		Assert.False(Shown("ContinueUI"));
		Assert.Equal(1, Hero.HeartCount);
		Assert.True(Hero.continued);
	}

	[Fact]
	public void GameParametersComeFromTheConfigFile()
	{
		StartGame();
		Assert.Equal(0.03f, Hero.AccelerationCfc);
		Assert.Equal(3, Hero.HeartCount);
		Assert.Equal(0.4f, Hero.TimeMin);
		Assert.Equal(0.002f, Hero.TimeEnergyUp);
		Assert.Equal(0.01f, Hero.TimeEnergyDown);
		Assert.Equal(120, Hero.NoAdsTimer);
		Assert.Equal(0.06f, GenerateBlocks.instance.MaxSpeed);
		Assert.Equal(5, GenerateBlocks.instance.SpeedIncTime);
		Assert.Equal(100, GameObject.Find("LevelChanger").GetComponent<LevelChanger>().stageLength);
	}

	[Fact]
	public void ReturningPlayerMeetsOnlyTheClosingZoneAndTheExitLeadsToTheMenu()
	{
		StartGame();
		Do("wait 0.5");
		Assert.Contains("[sound] GetReady", Output);
		Assert.DoesNotContain("ENTER!!!", Output);
		Assert.Equal("", Text("HelpText"));
		Assert.Equal(3, Hero.HeartCount);
		// Moving far ahead reaches the closing zone's exit, which loads the menu scene.
		Hero.transform.position = new Vector3(0, 0.5f, 5000);
		Do("wait 0.1");
		Assert.Equal("menu", Scene);
	}
}
