/*
 * Opens the shop from the title and checks its tabs, item states, prices, purchase dialogs and
 * scrolling row. SHOP_OFFSET is the row's position counted in items, so Settle returns the item
 * the row rests on after 90 frames. Item and States read scr_Shop_Item from SHOP_ITEM_ARRAY, which
 * holds the current tab's items. StoreStandIn answers unpaid unless a test turns payment on; the
 * paid test turns it off again in finally, so a failure cannot leave later tests with a paying
 * store.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static void Shop(params string[] prefs)
	{
		Run.Open("BUTTON_SHOP", prefs);
	}

	/// <summary>
	/// Index is the position within the tab now shown.
	/// </summary>
	static scr_Shop_Item Item(int index) { return global.SHOP_ITEM_ARRAY[index].GetComponent<scr_Shop_Item>(); }

	static string[] States(int count) { return Enumerable.Range(0, count).Select(i => Item(i).STATE).ToArray(); }

	/// <summary>Runs a command and lets the row settle; returns the offset it settled on.</summary>
	static float Settle(string command)
	{
		Run.Do(command, "wait 90");
		return global.SHOP_OFFSET;
	}

	[Fact]
	public void CarsTabCentresTheSelectedCarAndScrollsToAWholeItem()
	{
		Shop();
		Assert.Equal("Shop", Run.Show()[0]);
		Assert.Contains("TEXT: SELECTED", Run.Show());
		// A tap on the next item to the right scrolls the row one item, to offset 1; car 1 is
		// unowned and costs 100.
		Assert.Equal(1f, Settle("tap ITEM_MASK_RIGHT1"));
		Assert.Contains("TEXT: 100 COINS", Run.Show());
		Assert.Contains("TEXT2: TAP TO BUY", Run.Show());
		// Whatever the drag, the row comes to rest on a whole item beyond 1.
		float settled = Settle("drag ITEM_MASK -200");
		Assert.True(settled > 1 && settled == Mathf.Round(settled));
	}

	[Fact]
	public void APurchasesShineWaitsStepsThroughItsSheetAndIsGone()
	{
		Shop("SETUP=1", "MONEY=500");
		// Buying car 1 with 500 coins spawns SHINE. Its sheet stays on frame 0 for about 10
		// frames, shows frame 1 by frame 12 and frame 7 by frame 25, and the shine is gone a frame
		// later.
		Run.Do("tap ITEM_MASK_RIGHT1", "wait 30", "tap ITEM_MASK", "tap BUTTON_YES");
		Material sheet = GameObject.Find("SHINE(Clone)").transform.Find("MESH").renderer.material;
		Run.Do("wait 10");
		Assert.Equal(0, sheet.GetTextureOffset("_MainTex").x);
		Run.Do("wait 2");
		Assert.Equal(1 / scr_Shop_Shine.FRAMES, sheet.GetTextureOffset("_MainTex").x);
		Run.Do("wait 13");
		Assert.Equal(7 / scr_Shop_Shine.FRAMES, sheet.GetTextureOffset("_MainTex").x);
		Run.Do("wait 1");
		Assert.Null(GameObject.Find("SHINE(Clone)"));
	}

	[Fact]
	public void WithoutCoinsACarSaysNotEnoughAndOkCloses()
	{
		Shop();
		Run.Do("tap ITEM_MASK_RIGHT1", "wait 30", "tap ITEM_MASK");
		Assert.Contains("TEXT: NOT ENOUGH COINS", Run.Show());
		Assert.Contains("TEXT: OK", Run.Show());
		Run.Do("tap BUTTON_OK", "wait 2");
		Assert.DoesNotContain("TEXT: NOT ENOUGH COINS", Run.Show());
		// Without coins the car is not marked as owned.
		Assert.False(global.SHOP_CARS_OWNED[1]);
	}

	[Fact]
	public void BuyingACarTakesItsPriceSelectsItAndIsKept()
	{
		Shop("SETUP=1", "MONEY=500");
		Run.Do("tap ITEM_MASK_RIGHT1", "wait 30", "tap ITEM_MASK");
		Assert.Contains("TEXT: BUY THIS ITEM?", Run.Show());
		Run.Do("tap BUTTON_NO", "wait 2");
		Assert.DoesNotContain("TEXT: BUY THIS ITEM?", Run.Show());
		Assert.Equal(500, global.MONEY);
		Assert.False(global.SHOP_CARS_OWNED[1]);
		// YES takes the 100, leaving 400, and prints the new total to the store.
		Assert.Contains("store: coins 400", Run.Do("tap ITEM_MASK", "tap BUTTON_YES", "wait 3"));
		Assert.Equal(400, global.MONEY);
		int rolling = int.Parse(Run.Show().First(l => l.StartsWith("TEXT_SHADOW: ")).Substring(13));
		// The shown total rolls down between the two values before it settles on 400 within 20
		// frames.
		Assert.InRange(rolling, 401, 499);
		Run.Do("wait 20");
		Assert.Contains("TEXT_SHADOW: 400", Run.Show());
		Assert.Equal("SELECTED", Item(1).STATE);
		Assert.Contains("TEXT: SELECTED", Run.Show());
		Run.Do("tap BUTTON_BACK", "wait 30");
		Assert.Equal("Game", Run.Show()[0]);
		Assert.Contains("TEXT: SHOP:  400", Run.Show());
		// Writes the saved prefs back as KEY=VALUE lines for a fresh start, to show that both the
		// money and the selection were saved.
		string[] saved = Run.Prefs().Select(p => p.Key + "=" + p.Value).ToArray();
		Shop(saved);
		Assert.Equal(400, global.MONEY);
		Assert.Equal("SELECTED", Item(1).STATE);
	}

	[Fact]
	public void OneTapSelectsAnOwnedCarAndTheOldOneOffersToBeSelected()
	{
		// Cars 0 and 1 are owned. One tap on car 1 selects it with no dialog, and car 0 drops back
		// to OWNED, offering TAP TO SELECT.
		Shop("SETUP=1", "SHOP_CARS_OWNED_0=1", "SHOP_CARS_OWNED_1=1");
		Run.Do("tap ITEM_MASK_RIGHT1", "wait 30");
		Assert.Contains("TEXT: TAP TO SELECT", Run.Show());
		Run.Do("tap ITEM_MASK", "wait 2");
		Assert.Equal(1f, global.SHOP_CARS_SELECTED);
		Assert.Equal(new[] { "OWNED", "SELECTED" }, States(2));
		Run.Do("tap ITEM_MASK_LEFT1", "wait 30");
		Assert.Contains("TEXT: TAP TO SELECT", Run.Show());
		Assert.Contains("TEXT: SELECTED", Run.Show());
	}

	[Fact]
	public void LightsAndFogListTheirPricesAndABoughtFogIsTheTitlesFog()
	{
		// The lights tab holds ten LIGHTS items and light 1 costs 400. Fog 1 costs 200, so buying
		// it leaves 300, and the title then shows that gray fog.
		Shop("SETUP=1", "MONEY=500", "SHOP_FOG_OWNED_0=1");
		Run.Do("tap TAB_LIGHTS", "wait 3", "tap ITEM_MASK_RIGHT1", "wait 30");
		Assert.All(Enumerable.Range(0, 10), i => Assert.Equal("LIGHTS", Item(i).TYPE));
		Assert.Contains("TEXT: 400 COINS", Run.Show());
		Run.Do("tap TAB_FOG", "wait 3", "tap ITEM_MASK_RIGHT1", "wait 30");
		Assert.Equal("FOG", Item(9).TYPE);
		Assert.Contains("TEXT: 200 COINS", Run.Show());
		Run.Do("tap ITEM_MASK", "tap BUTTON_YES", "wait 5", "tap BUTTON_BACK", "wait 30");
		Assert.Equal(300, global.MONEY);
		Assert.Equal("Game", Run.Show()[0]);
		Assert.Equal(global.FOG_COLOR_GRAY, RenderSettings.fogColor);
	}

	[Fact]
	public void ExtrasListSixEntriesPacksAreNotBoughtAndRestoreAsksThenTells()
	{
		Shop();
		// The MONEY tab opens with COIN_PACK1 in the centre and REMOVE_ADS to its left; neither is
		// bought while the store is unpaid.
		Run.Do("tap MONEY", "wait 3");
		var shown = Run.Show();
		foreach (string label in new[] { "REMOVE ADS", "GET 250 COINS", "GET 1000 COINS", "GET 5000 COINS", "GET 10000 COINS", "RESTORE" })
			Assert.Contains("TEXT: " + label, shown);
		Assert.Contains("TEXT2: TRANSACTIONS", shown);
		Assert.Contains("store: COIN_PACK1 not bought", Run.Do("tap ITEM_MASK"));
		Assert.Contains("store: REMOVE_ADS not bought", Run.Do("tap ITEM_MASK_LEFT1", "wait 30", "tap ITEM_MASK"));
		Assert.Equal(0, global.MONEY);
		Assert.False(global.REMOVE_ADS);
		// Starting from REMOVE_ADS at index 0, the moves of 2, 2 and 1 reach index 5, RESTORE.
		Run.Do("tap ITEM_MASK_RIGHT2", "wait 30", "tap ITEM_MASK_RIGHT2", "wait 30", "tap ITEM_MASK_RIGHT1", "wait 30", "tap ITEM_MASK");
		Assert.Contains("TEXT: RESTORE PURCHASES?", Run.Show());
		Assert.Contains("store: nothing to restore", Run.Do("tap BUTTON_YES", "wait 2"));
		Assert.Contains("TEXT: Purchases have been restored", Run.Show());
		Run.Do("tap BUTTON_OK", "wait 2");
		Assert.DoesNotContain("TEXT: Purchases have been restored", Run.Show());
		Assert.Equal(0, global.MONEY);
	}

	[Fact]
	public void APaidStoreCreditsACoinPackAndRemovesAds()
	{
		Shop();
		// Turned on after Shop, because Run.New sets the store back to unpaid.
		StoreStandIn.PayForTests(true);
		try
		{
			Run.Do("tap MONEY", "wait 3", "tap ITEM_MASK", "wait 60");
			// Coin pack 1 credits 250, saves it and rolls the display up to 250.
			Assert.Equal(250, global.MONEY);
			Assert.Equal(250, Run.Prefs()["MONEY"]);
			Assert.Contains("TEXT_SHADOW: 250", Run.Show());
			Run.Do("tap ITEM_MASK_LEFT1", "wait 30");
			GameObject before = global.SHOP_ITEM_ARRAY[0];
			Run.Do("tap ITEM_MASK", "wait 5");
			Assert.True(global.REMOVE_ADS);
			Assert.Equal(1, Run.Prefs()["REMOVE_ADS"]);
			// Removing ads replaces the row: the old item 0 is destroyed, and the new item 0 is in
			// state MORE.
			Assert.True(before == null);
			Assert.Equal("MORE", Item(0).STATE);
		}
		finally { StoreStandIn.PayForTests(false); }
	}

	[Fact]
	public void ItemStateFollowsOwnedSelectedAndLockedOfItsOwnTab()
	{
		Run.New("SETUP=1", "SHOP_CARS_OWNED_0=1", "SHOP_CARS_OWNED_3=1", "SHOP_CARS_SELECTED=3",
			"SHOP_LIGHTS_OWNED_0=1", "SHOP_LIGHTS_OWNED_2=1", "SHOP_LIGHTS_SELECTED=2");
		Run.Do("wait 20");
		// Set after boot and before the shop opens, so cars 2 and 3 start locked. Car 3 is still
		// SELECTED, and a locked car shows no text.
		global.SHOP_CARS_LOCKED[2] = global.SHOP_CARS_LOCKED[3] = true;
		Run.Do("tap BUTTON_SHOP", "wait 20");
		Assert.Equal(new[] { "OWNED", "UNOWNED", "LOCKED", "SELECTED", "UNOWNED" }, States(5));
		Assert.Equal(new[] { "TAP TO SELECT", "100 COINS", "", "SELECTED" },
			Enumerable.Range(0, 4).Select(i => Item(i).TEXT.GetComponent<TextMesh>().text));
		Run.Do("tap TAB_LIGHTS", "wait 3");
		// Lights use their own owned and selected prefs. Item 1's x, 3.2 + (1 - 1/3.4) * 2, is
		// about 4.612.
		Assert.Equal(new[] { "OWNED", "UNOWNED", "SELECTED", "UNOWNED" }, States(4));
		Assert.Equal(3.2f + (1 - 1 / 3.4f) * 2, Item(1).transform.position.x, 3);
		Run.Do("tap TAB_MORE", "wait 3");
		Assert.All(States(6), s => Assert.Equal("MORE", s));
	}

	[Fact]
	public void ScrollSnapsToTheNearestItemAddsHalfTheMomentumAndStaysInTheRow()
	{
		Shop();
		// 22 pixels a frame: momentum 1.1 adds one item to the rounded 0.55.
		Assert.Equal(2f, Settle("drag ITEM_MASK -110"));
		// Momentum 0.9 adds nothing: 1.55 rounds back to 2.
		Assert.Equal(2f, Settle("drag ITEM_MASK 90"));
		// From 2, a long drag to the left rests on 6 and a long drag to the right stops at the
		// first item, 0. On the six-entry MORE tab, the end of the row is 5.
		Assert.Equal(6f, Settle("drag ITEM_MASK -400"));
		Assert.Equal(0f, Settle("drag ITEM_MASK 1000"));
		Run.Do("tap TAB_MORE", "wait 3");
		Assert.Equal(5f, Settle("drag ITEM_MASK -1000"));
	}
}
