/*
 * Checks the running game frame by frame: the move from the title, the score rising each frame,
 * lane changes, traffic alerts, road looping, tunnels, pickups, obstacles and pause. StartRun
 * boots with a seed and waits the 125 frames after START, asserting PAUSE 0, so each test begins
 * in the middle of a run. Drop places prefabs at a given x and z under PROPS so that collisions
 * happen at known places. The lanes are x -25, 0 and 25, and z 1130 to 1150 reaches the car within
 * three frames.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RunTests
{
	static void StartRun(int seed)
	{
		Run.New();
		Run.Do("seed " + seed, "wait 20", "tap BUTTON_START", "wait 125");
		Assert.Equal(0, global.PAUSE);
	}

	// Puts one of the game's own road prefabs ahead of the car, as scr_Alert does.
	static GameObject Drop(string prefab, string name, float x, float z)
	{
		var thing = (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + prefab, typeof(GameObject)), new Vector3(x, 1, z), Quaternion.identity);
		thing.name = name;
		thing.transform.parent = global.PROPS.transform;
		return thing;
	}

	[Fact]
	public void StartMovesToTheGameTheScoreRisesEachFrameAndTheCopFollows()
	{
		Run.New();
		Run.Do("seed 1", "wait 20", "tap BUTTON_START", "wait 60");
		// Halfway through the title-to-game move, which eases out only, the camera is past half way.
		float moved = (1500 - global.CAM_CONTROL.transform.position.z) / 200;
		Assert.InRange(moved, 0.69f, 0.72f);
		Run.Do("wait 65");
		Assert.Equal(0, global.PAUSE);
		float score = global.SCORE;
		Run.Do("wait 1");
		// SCORE rises by exactly one each frame.
		Assert.Equal(score + 1, global.SCORE);
		var shown = Run.Show();
		Assert.Contains("SCORE: " + global.SCORE, shown);
		Assert.Contains(shown, l => l.StartsWith("MONEY_DISPLAY_TEXT: "));
		Run.Do("tap ARROW_RIGHT", "wait 40");
		// After a move to the right lane the cop follows to x 25 within 40 frames, to one decimal.
		Assert.Equal(25, global.COP.transform.position.x, 1);
	}

	[Fact]
	public void ArrowsChangeLaneTiltBackAndStopAtTheEdges()
	{
		StartRun(1);
		Run.Do("tap ARROW_LEFT", "wait 2");
		// The car body tilts while it changes lane and is level again once it settles at x -25.
		Assert.NotEqual(0, global.PLAYER_TILT.transform.localEulerAngles.z);
		Run.Do("wait 60");
		Assert.Equal(-25, global.PLAYER.transform.position.x);
		Assert.Equal(0, global.PLAYER_TILT.transform.localEulerAngles.z);
		// Lane -1 is the left edge, so another left tap changes nothing; three right taps go to 0,
		// then 1, and the third is ignored.
		Run.Do("tap ARROW_LEFT", "wait 30");
		Assert.Equal(-1, global.LANE);
		Assert.Equal(-25, global.PLAYER.transform.position.x);
		Run.Do("tap ARROW_RIGHT", "wait 30", "tap ARROW_RIGHT", "wait 30", "tap ARROW_RIGHT", "wait 30");
		Assert.Equal(1, global.LANE);
		Assert.Equal(25, global.PLAYER.transform.position.x);
	}

	[Fact]
	public void PastTheSafeScoreAlertsSendTrafficDownTheLanes()
	{
		StartRun(2);
		var traffic = new HashSet<float>();
		// Any Car or Truck seen must come after SCORE has passed SPAWN_SAFE_TIME, and its x is
		// recorded.
		for (int i = 0; i < 400; i++)
		{
			Run.Do("wait 1");
			GameObject car = GameObject.Find("Car") ?? GameObject.Find("Truck");
			if (car != null)
			{
				Assert.True(global.SCORE > global.SPAWN_SAFE_TIME);
				traffic.Add(car.transform.position.x);
			}
		}
		Assert.NotEmpty(traffic);
		// Every x seen must be one of the three lanes.
		Assert.Subset(new HashSet<float> { -25, 0, 25 }, traffic);
	}

	[Fact]
	public void AnAlertTakesOnlyAFreeLaneAndIsDroppedWhenNoneIs()
	{
		StartRun(1);
		// With lanes 1 and 3 marked taken, a MONEY alert can only take the middle lane at x 0; it
		// marks LANE2 taken and frees it within 30 frames.
		global.LANE1 = true;
		global.LANE3 = true;
		var alert = Drop("pfb_Alert", "ALERT", 0, 0);
		alert.transform.GetChild(0).GetComponent<scr_Alert>().TYPE = "MONEY";
		Run.Do("wait 1");
		Assert.Equal(0, alert.transform.position.x);
		Assert.True(global.LANE2);
		Run.Do("wait 30");
		Assert.False(global.LANE2);
		global.LANE1 = global.LANE2 = global.LANE3 = true;
		var dropped = Drop("pfb_Alert", "FULL", 0, 0);
		Run.Do("wait 2");
		// With all three lanes taken, the alert destroys itself; Unity's == null is true for
		// destroyed objects.
		Assert.True(dropped == null);
	}

	[Fact]
	public void RoadPiecesLoopBackAndOtherPropsGoOnceBehind()
	{
		StartRun(1);
		var road = Drop("pfb_Road", "TEST_ROAD", 0, 1250);
		var prop = Drop("pfb_Prop_Building", "TEST_PROP", 0, 1390);
		Run.Do("wait 1");
		// The road piece moves 20 in one frame and is sent back by 1400: 1250 + 20 - 1400 = -130.
		// The building at 1390 is destroyed instead of looping.
		Assert.Equal(1250 + 20 - 1400, road.transform.position.z);
		Assert.True(prop == null);
	}

	[Fact]
	public void ATunnelEndsAfterItsCountOfLoopedRoadPieces()
	{
		StartRun(1);
		global.TUNNEL_STATE = "ACTIVE";
		// Each looped road piece lowers TUNNEL_COUNT by one; at 0 the tunnel ends, its sound
		// stops, and within 20 frames the camera is back at the game pivot.
		global.TUNNEL_COUNT = 2;
		global.SOUND_TUNNEL.Play();
		Drop("pfb_Road", "TEST_ROAD1", 0, 1250);
		Run.Do("wait 1");
		Assert.Equal(1, global.TUNNEL_COUNT);
		Assert.Equal("ACTIVE", global.TUNNEL_STATE);
		Drop("pfb_Road", "TEST_ROAD2", 0, 1250);
		Run.Do("wait 1");
		Assert.Equal("INACTIVE", global.TUNNEL_STATE);
		Assert.False(global.SOUND_TUNNEL.isPlaying);
		Run.Do("wait 20");
		Assert.Equal(global.PIVOT_GAME.transform.position, global.CAM_CONTROL.transform.position);
	}

	[Fact]
	public void CoinsShieldsObstaclesAndHealthChangeTheRun()
	{
		StartRun(1);
		int money = global.RUN_MONEY;
		// A coin at z 1150 is reached within three frames and adds one to RUN_MONEY and to the
		// display.
		Drop("pfb_Pickup_Money", "COIN", 0, 1150);
		Run.Do("wait 3");
		Assert.Equal(money + 1, global.RUN_MONEY);
		Assert.Contains("MONEY_DISPLAY_TEXT: " + global.RUN_MONEY, Run.Show());

		Drop("pfb_Pickup_Shield", "SHIELD", 0, 1150);
		Run.Do("wait 3");
		Assert.True(global.SHIELD_TIMER > 0);
		// With the shield on, the car leaves a SCRAP_CAR behind and HEALTH reads 2.
		Drop("pfb_Obst_Car", "Car", 0, 1130);
		Run.Do("wait 3");
		Assert.Equal(2, global.HEALTH);
		Assert.NotNull(GameObject.Find("SCRAP_CAR(Clone)"));
		// Leaves only 0.1 on the shield so that it runs out within the two waited frames, before
		// the truck arrives.
		global.SHIELD_TIMER = 0.1f;
		Run.Do("wait 2");

		Drop("pfb_Obst_Truck", "Truck", 0, 1130);
		Run.Do("wait 3");
		Assert.Equal(1, global.HEALTH);
		// The truck costs one health and attaches HURT to the car body; the health pickup gives it
		// back and destroys HURT.
		Assert.Equal(global.PLAYER_WIGGLE.transform, global.HURT.transform.parent);
		Drop("pfb_Pickup_Health", "HEALTH", 0, 1150);
		Run.Do("wait 3");
		Assert.Equal(2, global.HEALTH);
		Assert.True(global.HURT == null);
	}

	[Fact]
	public void PauseFreezesTheRunUntilATap()
	{
		StartRun(1);
		Drop("pfb_Obst_Car", "Car", 25, 0);
		var smoke = Drop("pfb_Explosion", "EXPLOSION", 25, 0).transform.GetChild(0).particleSystem;
		// The pause tap pauses the explosion's particles and stops SCORE and the car's z for as
		// long as the game waits.
		Run.Do("tap PAUSE");
		Assert.True(smoke.isPaused);
		Assert.Contains("TAP_TO_RESUME: TAP TO RESUME", Run.Show());
		float score = global.SCORE, z = GameObject.Find("Car").transform.position.z;
		Run.Do("wait 30");
		Assert.Equal(score, global.SCORE);
		Assert.Equal(z, GameObject.Find("Car").transform.position.z);
		// Any tap resumes the game, here an arrow tap.
		Run.Do("tap ARROW_LEFT");
		// The resumed frame wiggles the car's body around the car, not around the world's origin.
		Assert.InRange(global.PLAYER_WIGGLE.transform.position.y - global.PLAYER.transform.position.y, -0.8f, 0.8f);
		Run.Do("wait 1");
		Assert.Equal(0, global.PAUSE);
		Assert.True(GameObject.Find("Car").transform.position.z > z);
		Assert.False(smoke.isPaused);
		Assert.DoesNotContain("TAP_TO_RESUME: TAP TO RESUME", Run.Show());
	}
}
