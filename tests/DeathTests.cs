/*
 * Drives whole runs to a crash through Run's typed commands, then checks what the death sequence
 * leaves behind: the PAUSE stage, fog, camera, death menu text, top scores, medals and saved
 * prefs. Each test starts with Run.New, which resets global's statics and the prefs file, and uses
 * "seed 1" so that traffic repeats. LoseARun relies on Drop to put a car and then a truck at the
 * player's own x, so they land in whatever lane the player is in. The crash leaves PAUSE at 4, and
 * about 120 frames later the menu has raised it to 5.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeathTests
{
	static GameObject Drop(string prefab, string name)
	{
		// Height 1 and z 1130 match where the run tests drop obstacles that reach the car within
		// three frames.
		var thing = (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + prefab, typeof(GameObject)), new Vector3(global.PLAYER.transform.position.x, 1, 1130), Quaternion.identity);
		thing.name = name;
		// Parented under PROPS, as the game's own road props are.
		thing.transform.parent = global.PROPS.transform;
		return thing;
	}

	// Plays a run from the title for some frames, then drives into a car and a truck.
	static void LoseARun(int frames)
	{
		// The first 125 frames cover the move from the title into the run, as StartRun in the run
		// tests shows; each extra frame adds one to SCORE.
		Run.Do("tap BUTTON_START", "wait 125", "wait " + frames);
		Drop("pfb_Obst_Car", "Car");
		Run.Do("wait 3");
		Drop("pfb_Obst_Truck", "Truck");
		Run.Do("wait 3");
		// 4 is the death move: the camera is still travelling and the menu is not yet open, which
		// is why callers wait 120 more frames.
		Assert.Equal(4, global.PAUSE);
	}

	/// <summary>
	/// Matches exact names among objects tagged "Untagged", so instantiated copies must be asked
	/// for with their "(Clone)" suffix.
	/// </summary>
	static int Count(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name); }

	[Fact]
	public void ALostRunTurnsTheFogRedAndOpensTheMenuWithScoreRecordAndCoins()
	{
		// With these prefs the game starts with 50 coins, so the menu's total is 50 plus whatever
		// the run picked up.
		Run.New("SETUP=1", "MONEY=50");
		Run.Do("seed 1", "wait 20");
		LoseARun(30);
		Assert.NotNull(global.HIT_TRUCK);
		Run.Do("wait 120");
		Assert.Equal(5, global.PAUSE);
		Assert.Equal(global.FOG_COLOR_RED, RenderSettings.fogColor);
		Vector3 off = global.CAM_CONTROL.transform.position - global.PIVOT_DEATH.transform.position;
		// The sum of the three axis distances must be under 0.01, so the camera has fully reached
		// the death pivot.
		Assert.True(Mathf.Abs(off.x) + Mathf.Abs(off.y) + Mathf.Abs(off.z) < 0.01f, "the camera is short of the death pivot by " + off);
		var shown = Run.Show();
		// No scores exist before this first run, so its score is also shown as the best and as a
		// new record.
		Assert.Contains("DEATH_SCORE: " + global.SCORE, shown);
		Assert.Contains("TEXT: BEST: " + global.SCORE, shown);
		Assert.Contains("DEATH_NEW_RECORD: NEW RECORD", shown);
		Assert.Contains("MONEY_DISPLAY_TEXT: " + (50 + global.RUN_MONEY), shown);
		// For example, a run that picked up 3 coins saves MONEY=53.
		Assert.Equal(50 + global.RUN_MONEY, Run.Prefs()["MONEY"]);
	}

	[Fact]
	public void ContinueOrATapOnTheRedMaskLeavesOnlyANewTitle()
	{
		Run.New();
		Run.Do("seed 1", "wait 20");
		LoseARun(30);
		Run.Do("wait 120", "tap DEATH_CONTINUE", "wait 5");
		// Slot 0 of TOP_SCORES is not used; slot 1 holds the best score.
		int best = global.TOP_SCORES[1];
		Assert.Equal(1, global.PAUSE);
		Assert.Contains("TEXT: BEST: " + best, Run.Show());
		Assert.Contains("TEXT: SHOP:  " + global.MONEY, Run.Show());
		// After Continue, exactly one of each lasting object must remain, so going back to the
		// title creates no duplicates.
		foreach (string one in new[] { "SPAWNER(Clone)", "TITLE(Clone)", "CAM_CONTROL", "PROPS(Clone)", "PIVOT_GAME(Clone)", "PREFS(Clone)" })
			Assert.Equal(1, Count(one));
		foreach (string none in new[] { "SCRAP_PLAYER(Clone)", "COP(Clone)", "PLAYER(Clone)", "DEATH(Clone)", "RED_MASK" })
			Assert.Equal(0, Count(none));
		// LoseARun taps BUTTON_START again, so this second run starts from the new title.
		LoseARun(60);
		Assert.True(global.SCORE > 60);
		Run.Do("wait 120", "tap RED_MASK", "wait 5");
		Assert.Equal(1, global.PAUSE);
		Assert.Equal(1, Count("SPAWNER(Clone)"));
		Assert.Equal(0, Count("COP(Clone)"));
	}

	[Fact]
	public void TheDeathMenuOpensStatsTheShopAndTheLeaderboards()
	{
		Run.New();
		Run.Do("seed 1", "wait 20");
		LoseARun(10);
		Run.Do("wait 120");
		// Run.Do returns the printed output, which is where the play services line appears; after
		// it the menu must still be at PAUSE 5.
		string pressed = Run.Do("tap BUTTON_LEADERBOARDS");
		Assert.Contains("play services: sign-in refused", pressed);
		Run.Do("wait 60");
		Assert.Equal(5, global.PAUSE);
		Run.Do("tap DEATH_BEST", "wait 20");
		Assert.Equal("Stats", Player.Scene);
		// Stats has replaced the game scene, so the shop check needs a fresh game.
		Run.New();
		Run.Do("seed 1", "wait 20");
		LoseARun(10);
		Run.Do("wait 120", "tap MONEY_DISPLAY", "wait 20");
		Assert.Equal("Shop", Player.Scene);
	}

	[Fact]
	public void ThreeRunsKeepTheTopScoresInOrderCountMedalsAndShowOneInterstitial()
	{
		Run.New();
		Run.Do("seed 1", "wait 20");
		int interstitials = 0;
		foreach (int frames in new[] { 60, 200, 120 })
		{
			LoseARun(frames);
			// Splitting on the marker gives one more piece than it has matches, so each run adds
			// its count of interstitials.
			interstitials += Run.Do("wait 120", "tap DEATH_CONTINUE", "wait 5").Split("show interstitial").Length - 1;
		}
		Assert.Equal(3, interstitials);
		// Skips unused slot 0; only three runs scored, so the fourth slot stays 0 and the order
		// must be descending.
		var top = global.TOP_SCORES.Skip(1).ToArray();
		Assert.Equal(top.OrderByDescending(s => s), top);
		Assert.Equal(0, top[3]);
		// All three scores fall under medal 1, so its count is 3 and the same count is saved as
		// MEDAL_COUNT1.
		Assert.Equal(3, global.MEDAL_COUNT[1]);
		Assert.Equal(top[0], Run.Prefs()["SCORE1"]);
		Assert.Equal(top[2], Run.Prefs()["SCORE3"]);
		Assert.Equal(3, Run.Prefs()["MEDAL_COUNT1"]);
	}

	[Theory]
	[InlineData(9999, new[] { 9999, 900, 500, 300, 200 }, true)]
	[InlineData(400, new[] { 900, 500, 400, 300, 200 }, false)]
	[InlineData(150, new[] { 900, 500, 300, 200, 150 }, false)]
	[InlineData(50, new[] { 900, 500, 300, 200, 100 }, false)]
	public void ARunsScoreGoesIntoTheFirstLowerSlot(int score, int[] expected, bool record)
	{
		Run.New();
		Run.Do("seed 1", "wait 20");
		LoseARun(10);
		// Set while PAUSE is 4, before the menu opens, so the insertion uses these five scores.
		// For example, 400 goes in ahead of 300 and the last 100 drops off, while 50 beats no slot
		// and leaves the list as it was.
		global.TOP_SCORES = new[] { 0, 900, 500, 300, 200, 100 };
		global.SCORE = score;
		Run.Do("wait 120");
		Assert.Equal(expected, global.TOP_SCORES.Skip(1));
		Assert.Equal(record, Run.Show().Contains("DEATH_NEW_RECORD: NEW RECORD"));
	}

	[Fact]
	public void AMedalStandsForEach500PointsFrom1To12()
	{
		// A medal per 500 points, capped at 12: 500 gives 1, 501 gives 2, and 99999 stays at 12.
		foreach (var (best, medal) in new[] { (500, 1), (501, 2), (99999, 12) })
		{
			Run.New("SETUP=1", "SCORE1=" + best);
			Run.Do("wait 20");
			Assert.Equal(medal, global.TITLE_BEST_MEDAL.GetComponent<scr_Medal_Set>().INDEX);
		}
		// With no prefs there is no best score, and the title's medal has no scr_Medal_Set.
		Run.New();
		Run.Do("wait 20");
		Assert.Null(global.TITLE_BEST_MEDAL.GetComponent<scr_Medal_Set>());
	}

	[Fact]
	public void TiltingTheDeviceMovesTheCameraInARunAndTheSkullInTheDeathMenu()
	{
		Run.New();
		Run.Do("seed 1", "wait 20", "tilt 0.5 0");
		LoseARun(30);
		Assert.Equal(2.4f, global.CAMERA.transform.GetChild(0).localPosition.x, 3);
		// Tilt goes back to 0 before the menu opens, so the skull starts centred; a later tilt of
		// 0.5 puts it at x 5.
		Run.Do("tilt 0 0", "wait 120");
		Assert.Equal(0, global.SKULL.transform.localPosition.x);
		Run.Do("tilt 0.5 0", "wait 60");
		Assert.Equal(5, global.SKULL.transform.localPosition.x, 3);
	}

	[Fact]
	public void EscapeDuringTheDeathMoveFreezesTheHitTruckUntilClosed()
	{
		Run.New();
		Run.Do("seed 1", "wait 20");
		LoseARun(10);
		// Escape during the death move sets PAUSE to -2, which holds the hit truck and pauses the
		// explosion's particles until BUTTON_NO returns PAUSE to 4.
		Run.Do("key Escape");
		Assert.Equal(-2, global.PAUSE);
		float z = global.HIT_TRUCK.transform.position.z;
		Run.Do("wait 10");
		Assert.Equal(z, global.HIT_TRUCK.transform.position.z);
		Assert.True(global.PLAYER_EXPLOSION.transform.GetChild(0).particleSystem.isPaused);
		Run.Do("tap BUTTON_NO", "wait 1");
		Assert.Equal(4, global.PAUSE);
		Assert.True(global.HIT_TRUCK.transform.position.z > z);
	}
}
