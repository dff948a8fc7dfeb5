/*
 * Opens Options or Stats from the title through Run.Open and checks what they show, what each tap
 * changes in volumes and text size, and what is written to the prefs file. Values joins the
 * screen's VALUE lines, so one string such as "ON OFF HIGH" captures all three settings. To check
 * loading, the saved prefs file is read back with File.ReadAllLines and used to start a fresh
 * game.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class OptionsStatsTests
{
	static void OpenOptions(params string[] prefs)
	{
		// Run.Open waits 20 frames on the title, taps the button and waits 20 more, so the scene
		// should have changed by now.
		Run.Open("BUTTON_OPTIONS", prefs);
		Assert.Equal("Options", Player.Scene);
	}

	/// <summary>The values of MUSIC, SOUNDS and GRAPHICS, in that order.</summary>
	static string Values() { return string.Join(" ", Run.Show().Where(l => l.StartsWith("VALUE: ")).Select(l => l.Substring(7))); }

	[Fact]
	public void OptionsShowsTheSettingsAndEachTapTogglesOneAndSavesIt()
	{
		OpenOptions();
		var shown = Run.Show();
		foreach (string line in new[] { "TITLE: OPTIONS", "NAME: MUSIC", "NAME: SOUNDS", "NAME: GRAPHICS", "NAME: RESTORE PURCHASES", "TEXT: BACK" })
			Assert.Contains(line, shown);
		// These are the defaults when the prefs are empty.
		Assert.Equal("ON ON HIGH", Values());

		Run.Do("tap BUTTON_SOUNDS");
		Assert.Equal("ON OFF HIGH", Values());
		// Turning sounds off silences the effects but leaves the music at 0.3; turning them on
		// again restores the click to 0.4.
		Assert.Equal(0, global.SOUND_CLICK.volume);
		Assert.Equal(0, global.SOUND_EXPLOSION1.volume);
		Assert.Equal(0.3f, global.SOUND_MUSIC.volume);
		Assert.Equal(0, Run.Prefs()["OPTIONS_SOUNDS"]);
		Run.Do("tap BUTTON_SOUNDS");
		Assert.Equal("ON ON HIGH", Values());
		Assert.Equal(0.4f, global.SOUND_CLICK.volume);
		Assert.Equal(1, Run.Prefs()["OPTIONS_SOUNDS"]);

		// Music is toggled on its own: the click keeps 0.4 while the music goes to 0.
		Run.Do("tap BUTTON_MUSIC");
		Assert.Equal("OFF ON HIGH", Values());
		Assert.Equal(0, global.SOUND_MUSIC.volume);
		Assert.Equal(0.4f, global.SOUND_CLICK.volume);
		Assert.Equal(0, Run.Prefs()["OPTIONS_MUSIC"]);
		Run.Do("tap BUTTON_MUSIC");
		Assert.Equal(0.3f, global.SOUND_MUSIC.volume);

		TextMesh title = GameObject.Find("TITLE").GetComponent<TextMesh>();
		// HIGH graphics use character size 1 and font size 64; LOW switches to 2 and 32.
		Assert.Equal((1f, 64), (title.characterSize, title.fontSize));
		Run.Do("tap BUTTON_GRAPHICS");
		Assert.Equal("ON ON LOW", Values());
		Assert.Equal((2f, 32), (title.characterSize, title.fontSize));
		Assert.Equal(0, Run.Prefs()["OPTIONS_GRAPHICS"]);
		Run.Do("tap BUTTON_GRAPHICS");
		Assert.Equal((1f, 64), (title.characterSize, title.fontSize));
		Assert.Equal(1, Run.Prefs()["OPTIONS_GRAPHICS"]);
	}

	[Fact]
	public void EachToggleIsSavedUnderItsOwnKeyAndLoadedAtTheNextStart()
	{
		// Every pair of settings differs at some start, and each is on at one start and off at another.
		OpenOptions();
		// Each step taps on top of the settings the previous step saved, because OpenOptions
		// reloads them from the file. This gives music off, then sounds off as well, then music on
		// with graphics low.
		foreach (var (taps, next) in new[] { ("BUTTON_MUSIC", "OFF ON HIGH"), ("BUTTON_SOUNDS", "OFF OFF HIGH"), ("BUTTON_MUSIC BUTTON_GRAPHICS", "ON OFF LOW") })
		{
			Run.Do(taps.Split(' ').Select(t => "tap " + t).ToArray());
			OpenOptions(File.ReadAllLines(Run.PrefsFile));
			Assert.Equal(next, Values());
		}
	}

	[Fact]
	public void RestoreAsksTheStoreAndOkOrNoClosesTheDialog()
	{
		OpenOptions();
		Run.Do("tap BUTTON_RESTORE");
		Assert.Contains("TEXT: RESTORE PURCHASES?", Run.Show());
		// While the question is open, OK sits at x 16; after YES it moves to 0 and YES moves to
		// -16.
		Assert.Equal(16, GameObject.Find("BUTTON_OK").transform.position.x);
		// While the dialog is open the menu does not answer.
		Run.Do("tap BUTTON_SOUNDS");
		Assert.Equal("ON ON HIGH", Values());

		Assert.Contains("store: nothing to restore", Run.Do("tap BUTTON_YES"));
		Assert.Contains("TEXT: Purchases have been restored", Run.Show());
		Assert.Equal(0, GameObject.Find("BUTTON_OK").transform.position.x);
		Assert.Equal(-16, GameObject.Find("BUTTON_YES").transform.position.x);
		Run.Do("tap BUTTON_OK");
		Assert.DoesNotContain("TEXT: Purchases have been restored", Run.Show());

		// NO closes the dialog without asking the store, and afterwards the menu answers taps
		// again.
		Run.Do("tap BUTTON_RESTORE", "tap BUTTON_NO");
		Assert.DoesNotContain("TEXT: RESTORE PURCHASES?", Run.Show());
		Run.Do("tap BUTTON_SOUNDS");
		Assert.Equal("ON OFF HIGH", Values());
	}

	[Fact]
	public void BackOrEscapeFadesBackToTheTitle()
	{
		OpenOptions();
		// Back fades out: after 5 frames the scene is still Options, and by 20 frames the title
		// shows START.
		Run.Do("tap BUTTON_BACK", "wait 5");
		Assert.Equal("Options", Player.Scene);
		Run.Do("wait 15");
		Assert.Contains("TEXT: START", Run.Show());
		OpenOptions();
		Run.Do("key Escape", "wait 20");
		Assert.Equal("Game", Player.Scene);
	}

	[Fact]
	public void StatsShowsTheTopScoresAndEachMedalsCountThenGoesBack()
	{
		// Three scores and medal counts for medals 1, 2 and 12; every other slot is left unset.
		Run.Open("BUTTON_STATS", "SETUP=1", "SCORE1=900", "SCORE2=450", "SCORE3=120", "MEDAL_COUNT1=3", "MEDAL_COUNT2=1", "MEDAL_COUNT12=7");
		var shown = Run.Show();
		Assert.Equal("Stats", shown[0]);
		Assert.Contains("SCORES_TEXT: TOP SCORES", shown);
		Assert.Equal("1 2 3 4 5", string.Join(" ", shown.Where(l => l.StartsWith("NUM: ")).Select(l => l.Substring(5))));
		// Empty score slots show "---".
		Assert.Equal("900 450 120 --- ---", string.Join(" ", shown.Where(l => l.StartsWith("SCORE: ")).Select(l => l.Substring(7))));
		// The twelve medal counts appear in medal order, with unset ones as 0; BACK is left out
		// because it is also a TEXT line.
		Assert.Equal("3 1 0 0 0 0 0 0 0 0 0 7", string.Join(" ", shown.Where(l => l.StartsWith("TEXT: ") && l != "TEXT: BACK").Select(l => l.Substring(6))));
		Run.Do("tap BUTTON_BACK", "wait 20");
		Assert.Contains("TEXT: BEST: 900", Run.Show());
	}
}
