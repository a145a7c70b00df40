/*
 * Each test waits just short of and just past a threshold, then reads the timer text, Stars, the
 * Hold slider, the saved levelControl string or the Altitude value.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules that play rests on: the timer, the stars, the hold time, the last level and the
// Altitude slider's spring.
public class RuleTests : Play
{
	[Fact]
	public void TheClockCostsAStarAt40And20PercentLeftThenEndsTheGame()
	{
		Program.Open();
		// Starting at 150 s, 25.1 s leaves 124.9 s, shown as 02:04, so the display drops fractions
		// of a second.
		Do("click Level 0", "wait 25.1");
		Assert.Equal("02:04", Get<Text>("Time").text);
		// Forty percent of 150 is 60 s left, or 90 s elapsed: three stars remain at 89.9 s and two
		// at 90.1 s.
		Do("wait 64.8");
		Assert.Equal(3, Stars);
		Do("wait 0.2");
		Assert.Equal(2, Stars);
		// Twenty percent left is 120 s elapsed: 119.9 s keeps two stars and 120.1 s leaves one.
		// Time runs out by 150.6 s with one star.
		Do("wait 29.8");
		Assert.Equal(2, Stars);
		Do("wait 0.2");
		Assert.Equal(1, Stars);
		Do("wait 30.5");
		Assert.True(Active("Game Over Panel") && !Active("helicopterMove"));
		Assert.Equal("00:00", Get<Text>("Time").text);
		Assert.Equal(1, Stars);
	}

	[Fact]
	public void FallingBackRestartsTheHoldAndCostsOneStarOnlyOnce()
	{
		Program.Open();
		Do("click Level 0");
		SuspectAt(0);
		Do("wait 3");
		Assert.True(Get<Slider>("Hold").value > 2.5f);
		SuspectAt(60);
		Do("wait 0.1");
		Assert.Equal(0, Get<Slider>("Hold").value);
		Assert.Equal(2, Stars);
		SuspectAt(0);
		Do("wait 0.1");
		SuspectAt(60);
		Do("wait 0.1");
		Assert.Equal(2, Stars);

		SuspectAt(0);
		Do("wait 12.5");
		Assert.StartsWith("2,0,-1", PlayerPrefs.GetString("levelControl"));
		Assert.True(Active("Star 1") && Active("Star 2") && !Active("Star 3"));
	}

	[Fact]
	public void TheLastLevelSavesItsStarsAndNextGoesToTheMenu()
	{
		// Level 29 is the last of thirty entries, so its 3 stars end the string and Next returns
		// to the menu.
		Unlock(30);
		Program.Open();
		Do("click Level 29");
		SuspectAt(0);
		Do("wait 31.5");
		Assert.EndsWith(",0,3", PlayerPrefs.GetString("levelControl"));
		Do("click Next");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheAltitudeSliderEasesBackOnlyWhenLetGoAndSnapsNearTheMiddle()
	{
		Program.Open();
		// The slider holds 0.9 while held. Each release moves it 0.05 toward 0.5, and 0.55 lands
		// exactly on 0.5.
		Do("click Level 0", "slide Altitude 0.9", "wait 0.1");
		Assert.Equal(0.9f, Get<Slider>("Altitude").value);
		Do("release Altitude");
		Assert.Equal(0.85f, Get<Slider>("Altitude").value, 3);
		Do("slide Altitude 0.1", "release Altitude");
		Assert.Equal(0.15f, Get<Slider>("Altitude").value, 3);
		Do("slide Altitude 0.55", "release Altitude");
		Assert.Equal(0.5f, Get<Slider>("Altitude").value);
	}
}
