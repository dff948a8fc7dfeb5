/*
 * Tests of the title screen through a scripted harness. Each test resets with Run.New, optionally
 * seeding prefs. It advances frames and input with Run.Do, then checks the lines from Run.Show,
 * the prefs, the global state or Player. Run.Do's returned log is searched for effects such as ads
 * or quitting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void TitleShowsStartAndMoneyButNoBestBeforeAScore()
	{
		Run.New();
		Run.Do("wait 20");
		var shown = Run.Show();
		Assert.Equal("Game", shown[0]);
		Assert.Contains("TEXT: START", shown);
		// The two spaces after "SHOP:" are part of the expected text.
		Assert.Contains("TEXT: SHOP:  0", shown);
		Assert.DoesNotContain(shown, l => l.Contains("BEST:"));
	}

	[Fact]
	public void SavedMoneyIsShownAndAFirstStartWritesThePrefs()
	{
		Run.New("SETUP=1", "MONEY=500");
		Run.Do("wait 20");
		Assert.Contains("TEXT: SHOP:  500", Run.Show());
		Run.New();
		Run.Do("wait 20");
		Assert.Equal(1, Run.Prefs()["SETUP"]);
		Assert.Equal(1, Run.Prefs()["OPTIONS_SOUNDS"]);
	}

	[Fact]
	public void EscapeOpensTheExitDialogNoClosesItYesQuits()
	{
		Run.New();
		Run.Do("wait 20", "key Escape");
		Assert.Contains("TEXT: QUIT THE GAME?", Run.Show());
		// While the exit dialog is open, PAUSE is -2. Pressing NO brings it back to 1.
		Assert.Equal(-2, global.PAUSE);
		// The dialog grows in: its y scale is below 1 at first and reaches 1 ten frames later.
		Assert.True(global.EXIT_CONFIRM.transform.localScale.y < 1);
		Run.Do("wait 10");
		Assert.Equal(1, global.EXIT_CONFIRM.transform.localScale.y);
		Run.Do("tap BUTTON_NO");
		Assert.DoesNotContain("TEXT: QUIT THE GAME?", Run.Show());
		Assert.Equal(1, global.PAUSE);
		// The first Escape reopens the dialog and the second closes it.
		Run.Do("key Escape", "key Escape");
		Assert.DoesNotContain("TEXT: QUIT THE GAME?", Run.Show());
		Assert.Equal(1, global.PAUSE);
		// Carriage returns are stripped so the final "quit" line matches either line-ending style.
		Assert.EndsWith("quit\n", Run.Do("key Escape", "tap BUTTON_YES").Replace("\r", ""));
		Assert.True(Player.Quitting);
	}

	[Fact]
	public void LeaderboardsHidesTheBannerIsRefusedAndShowsItAgain()
	{
		Run.New();
		Run.Do("wait 20");
		string pressed = Run.Do("tap BUTTON_LEADERBOARDS");
		Assert.Contains("ads: hide banner", pressed);
		Assert.Contains("play services: sign-in refused", pressed);
		// PAUSE stays 64 until the banner returns, which takes between 40 and 55 frames.
		Assert.Equal(64, global.PAUSE);
		Assert.DoesNotContain("ads: show banner", Run.Do("wait 40"));
		Assert.Contains("ads: show banner", Run.Do("wait 15"));
		Assert.Equal(1, global.PAUSE);
	}

	[Fact]
	public void OptionsAndShopFadeIntoTheirScenesStatsWaitsForAScore()
	{
		Run.New();
		// With no score yet, tapping Stats leaves the scene on Game.
		Run.Do("wait 20", "tap BUTTON_STATS", "wait 30");
		Assert.Equal("Game", Player.Scene);
		Run.Do("tap BUTTON_OPTIONS", "wait 10");
		Assert.Equal("Game", Player.Scene);
		// The Options fade takes between 10 and 20 frames.
		Run.Do("wait 10");
		Assert.Equal("Options", Player.Scene);
		Run.Open("BUTTON_SHOP");
		Assert.Equal("Shop", Player.Scene);
	}

	[Fact]
	public void OnlyALowFrameRateShowsTheNoticeWhoseButtonQuits()
	{
		Run.New();
		Run.Do("wait 100");
		Assert.Null(global.FPS_MESSAGE);
		Run.New();
		Run.Do("fps 5", "wait 100");
		Assert.Contains(Run.Show(), l => l.Contains("currently 5 frames per second"));
		Assert.Contains("quit", Run.Do("tap BUTTON"));
	}
}
