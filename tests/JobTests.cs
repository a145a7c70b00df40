/*
 * Each test starts the game with Program.Open, sometimes after seeding the levelControl preference
 * or passing "admob". It then scripts input steps and checks scene objects, saved preferences and
 * the text gathered in output. Preferences are set before Program.Open so that the menu reads them
 * when it opens.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the game does: the menu, the sound setting, level select, flying, the chase,
// winning and losing, the next level, pause, the exit prompt, the simulation and AdMob's ads.
public class JobTests : Play
{
	[Fact]
	public void MenuOpensWithAdsAndItsButtonsOpenTheStoreAndQuit()
	{
		Program.Open();
		Do("click Rate", "click More Games", "click Quit");

		// A value of -1 is Unity's SleepTimeout.NeverSleep, so the screen stays awake from the
		// menu on.
		Assert.Equal(-1, Screen.sleepTimeout);
		// The three ad lines must appear back to back in this order, so the banner is both shown
		// and removed.
		Assert.Contains("StartApp: ad loaded\nStartApp: banner shown\nStartApp: banner removed\n", output.ToString());
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=", output.ToString());
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=", output.ToString());
		// Quitting is observed through Engine.quit, not by the process ending.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundButtonFlipsTheSettingAndTheSoundsFollowItInTheNextRun()
	{
		Program.Open();
		Assert.True(Get<AudioSource>("Menu").isPlaying);
		Do("click Sound");
		Assert.Equal("sound off", Get<Image>("Sound").sprite.name);
		// The second click restores the setting, so the reopened run below starts with sound on.
		Do("click Sound");
		Assert.Equal("sound on", Get<Image>("Sound").sprite.name);

		PlayerPrefs.path = PlayerPrefs.path; // the next run reads the file anew
		Program.Open();
		Assert.True(Get<AudioSource>("Menu").isPlaying);
		Do("click Level 0");
		SuspectAt(5);
		Do("wait 0.1");
		Assert.True(Get<AudioSource>("helicopter").isPlaying);
		Assert.True(Get<AudioSource>("police radio").isPlaying);
		Assert.True(Get<AudioSource>("camera").isPlaying);
	}

	[Fact]
	public void UnlockedLevelsShowTheirStarsAndLockedOnesDoNothing()
	{
		// This seeds thirty entries: level 0 has 2 stars, level 1 is unlocked with 0, and 28
		// entries of -1 lock levels 2 to 29.
		PlayerPrefs.SetString("levelControl", "2,0" + string.Concat(Enumerable.Repeat(",-1", 28)));
		Program.Open();

		Assert.Equal("2 stars", Get<Image>("Level 0").sprite.name);
		Assert.True(Get<Button>("Level 1").interactable);
		Assert.False(Get<Button>("Level 2").interactable);
		// A locked level is drawn nearly transparent and uses the 0-star sprite, not its -1 value.
		Assert.True(Get<Image>("Level 2").color.a < 0.3f);
		Assert.Equal("0 stars", Get<Image>("Level 2").sprite.name);
		Do("click Level 2");
		Assert.Equal("Menu", Application.loadedLevelName);
		Do("click Level 1");
		Assert.Equal("level_1", Application.loadedLevelName);
	}

	[Fact]
	public void JoystickAndSlidersFlyTheHelicopter()
	{
		Program.Open();
		Do("click Level 0", "slide Speed 1", "slide Altitude 1", "stick 0.2 0", "wait 2");
		var heli = GameObject.Find("helicopter").transform;

		Assert.True(heli.position.y > 30);
		Assert.True(heli.position.x > 5 && heli.position.z > 5);
		// Pitch reaches 1 at full Speed, and any rotation away from identity counts as a turning
		// main rotor.
		Assert.Equal(1f, Get<AudioSource>("helicopter").pitch);
		Assert.NotEqual(Quaternion.identity, GameObject.Find("main rotor").transform.rotation);
		Do("release Altitude", "wait 1");
		Assert.Equal(0.5f, Get<Slider>("Altitude").value);
		float y = GameObject.Find("helicopter").transform.position.y;
		Do("slide Speed 0", "stick 0 -1", "wait 1");
		// With Altitude back at 0.5 and Speed 0, the stick's -1 input alone must lower the
		// helicopter by more than 3 in one second.
		Assert.True(GameObject.Find("helicopter").transform.position.y < y - 3);
	}

	[Fact]
	public void ClosingInOnTheSuspectBringsThePoliceAndFallingBackCostsAStar()
	{
		Program.Open();
		Do("click Level 0", "slide Speed 1", "wait 10", "slide Speed 0", "wait 1");

		// Closeness shows as a gauge above 0.8 and a camera pulled in under 25. The police arrive
		// with siren, car and the "come" flag, and the arrow hides.
		Assert.True(Get<Slider>("Suspect Gauge").value > 0.8f);
		Assert.True(Get<SmoothFollow>("camera").distance < 25);
		Assert.True(Active("siren") && Active("police car") && !Active("arrow"));
		Assert.True(Get<Animator>("police car").bools["come"]);
		// The last GUI text drawn is the distance readout, such as "Target 12m.".
		Assert.Matches(@"^Target \d+m\.$", GUI.drawn.Last());
		Assert.True(Get<AudioSource>("camera").isPlaying && Get<AudioSource>("police radio").isPlaying);
		// Pulling away for 4 s brings the arrow back, silences the siren and drops the stars from
		// 3 to 2.
		Do("slide Speed 1", "wait 4");
		Assert.True(Active("arrow") && !Active("siren"));
		Assert.Equal(2, Stars);
	}

	[Fact]
	public void HoldingCloseFinishesTheLevelAndItsStarsAppear()
	{
		Program.Open();
		Do("click Level 0", "wait 0.02");
		// The level 0 clock starts at 02:30, which is 150 seconds.
		Assert.Equal("02:30", Get<Text>("Time").text);
		Do("slide Speed 1", "wait 10", "slide Speed 0", "wait 11");

		Assert.True(Active("Finish Panel") && !Active("helicopterMove"));
		Assert.StartsWith("3,0,-1", PlayerPrefs.GetString("levelControl"));
		Assert.False(Active("Star 3"));
		// Stars appear one after another, so the third is still hidden at the finish and shows
		// within 2 s.
		Do("wait 2");
		Assert.True(Active("Star 1") && Active("Star 2") && Active("Star 3"));
	}

	[Fact]
	public void NextLoadsTheFollowingLevel()
	{
		// Level 3 holds 0 and level 4 holds 2. Finishing level 3 must rewrite only its own entry
		// and keep level 4's 2.
		PlayerPrefs.SetString("levelControl", "0,0,0,0,2" + string.Concat(Enumerable.Repeat(",-1", 25)));
		Program.Open();
		Do("click Level 3");
		SuspectAt(0);
		Do("wait 15.5");
		Assert.StartsWith("0,0,0,3,2,-1", PlayerPrefs.GetString("levelControl"));
		Do("click Next");
		Assert.Equal("level_4", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndFlightUntilResumed()
	{
		Program.Open();
		Do("click Level 0", "slide Speed 1", "wait 1", "click Pause", "wait 2");
		string time = Get<Text>("Time").text;
		var where = GameObject.Find("helicopter").transform.position;
		Do("wait 2");

		Assert.True(Active("Pause Panel") && !Active("helicopterMove"));
		Assert.Contains("StartApp: banner shown", output.ToString());
		Assert.Equal(time, Get<Text>("Time").text);
		Assert.True(Vector3.Distance(where, GameObject.Find("helicopter").transform.position) < 0.1f);
		Do("click Resume");
		Assert.True(!Active("Pause Panel") && Active("helicopterMove"));
		Assert.EndsWith("StartApp: banner removed\n", output.ToString());
		// Escape toggles pause both ways. The third press pauses again, so Restart is reached from
		// the pause panel.
		Do("key Escape");
		Assert.True(Active("Pause Panel"));
		Do("key Escape");
		Assert.True(!Active("Pause Panel") && Active("helicopterMove"));
		Do("key Escape");
		Do("click Restart");
		Assert.True(Active("helicopterMove"));
		Do("click Pause", "click Main Menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Contains("StartApp: ad shown", output.ToString());
	}

	[Fact]
	public void ExitPromptStopsFlightAndStayGoesBack()
	{
		Program.Open();
		Do("click Simulation", "click Exit");
		Assert.True(Active("Exit Prompt") && !Active("helicopterMove"));
		// Besides hiding helicopterMove, the prompt clears PlayerControls.isMove, and Stay sets it
		// back.
		Assert.False(Get<PlayerControls>("helicopter").isMove);
		Do("click Stay");
		Assert.True(!Active("Exit Prompt") && Active("helicopterMove"));
		Assert.True(Get<PlayerControls>("helicopter").isMove);
	}

	[Fact]
	public void SimulationIsFreeFlightWithAdsAt5And155Seconds()
	{
		Program.Open();
		Do("click Simulation", "slide Speed 1", "wait 4.9");
		// No ad appears before 5 s. There is none at 4.9 s, exactly one at 5.1 s, and a second at
		// 155.1 s.
		Assert.DoesNotContain("StartApp: ad shown", output.ToString());
		Assert.True(GameObject.Find("helicopter").transform.position.z > 30);
		Do("wait 0.2");
		Assert.Single(Regex.Matches(output.ToString(), "ad shown"));
		Do("wait 150");
		Assert.Equal(2, Regex.Matches(output.ToString(), "ad shown").Count);
	}

	[Fact]
	public void AdmobKeepsOneControlAndShowsItsAdsInTheLevel()
	{
		Program.Open("admob");
		Do("click Level 0", "wait 3.9");
		// One interstitial is shown by 3.9 s. By 4.1 s the next one has loaded after it.
		Assert.Single(Regex.Matches(output.ToString(), "interstitial shown"));
		Do("wait 0.2");
		Assert.EndsWith("AdMob: interstitial shown\nAdMob: interstitial loaded\n", output.ToString());
		Do("click Pause");
		Assert.EndsWith("AdMob: banner shown\n", output.ToString());
		Do("click Resume");
		Assert.EndsWith("AdMob: banner hidden\n", output.ToString());
		Do("click Pause", "click Main Menu", "wait 0.1");
		// Returning to the menu must still leave exactly one AdmobControl, with its banner hidden.
		Assert.Single(Engine.objects, g => g.GetComponent<AdmobControl>() != null);
		Assert.EndsWith("AdMob: banner hidden\n", output.ToString());
	}
}
