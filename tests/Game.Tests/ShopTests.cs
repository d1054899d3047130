/*
 * Exercises the panels used during play on a new game: selling and throwing minerals, fuel and
 * repair, buying items, quick slots, slot items, part upgrades, base building, teleport, the map
 * and the HUD numbers. The tests set money, bonuses and counts in GameSaveData directly, drive the
 * UI with GameRun command strings or taps, and then check the save data and label texts. goToBase
 * places the digger on a base site and waits for its build dialog. label reads a named UILabel
 * under an active parent.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The in-game panels: backpack, fuel and repair, items, quick slots, upgrades, bases, teleport,
/// map and the HUD counters, each through the start's world scene.
/// </summary>
public class ShopTests
{
	[Fact]
	public void SellingPaysTheValueWithTheBonusThrowingPaysNothingAndUnknownMineralsShowAsUnknown()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		// Coal is marked as found so its name shows. Mineral 20 was never found and shows as
		// dialog_unknown.
		Game.config().checkWikiMineralForAndSet(MineralType.mineralCOAL);
		g.activeMinerals[(int)MineralType.mineralCOAL] = 2;
		g.activeMinerals[20] = 1;
		g.activeSellMoneyBonus = 50f;
		long money = g.activeMoney;
		long total = g.totalMoney;
		GameRun.run("tap btnBackpack", "tap tabMinerals");
		Assert.Equal("dialog_unknown", label("mineral_20", "tvName"));
		Assert.Equal("2", label("mineral_0", "tvCounter"));

		// Coal is worth 5; with 50% more it sells for 7 (7.5 cut down).
		GameRun.tap("btnSell_0");
		// totalMoney rises by the same 7 as activeMoney.
		Assert.Equal(money + 7, g.activeMoney);
		Assert.Equal(total + 7, g.totalMoney);
		// Throwing clears the count without paying. The mineral's row disappears once it is empty.
		GameRun.tap("btnThrow_0");
		Assert.Equal(0, g.activeMinerals[(int)MineralType.mineralCOAL]);
		Assert.Equal(money + 7, g.activeMoney);
		Assert.Null(EngineHost.findActive("mineral_0"));
	}

	[Fact]
	public void FuelBuysTheGapOrWhatTheMoneyCoversAndTheAdFillsBothWithinTheDailyCap()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		g.activeMoney = 20;
		GameRun.run("tap btnBackpack", "tap tabFuel", "tap btnBuyFuel");
		// With only 20 money, the fuel bought is what 20 covers, leaving the bar at 25 and the
		// money at 0.
		Assert.Equal(25f, g.activeProgressBars[1], 3);
		Assert.Equal(0, g.activeMoney);
		// The repair row is worked out again from the money left: nothing.
		GameRun.tap("btnBuyLife");
		Assert.Equal(70f, g.activeProgressBars[0]);

		// Repair: 30 missing at 2 each.
		g.activeMoney = 1000;
		// Switching tabs rebuilds the rows from the new 1000 money. Life goes from 70 to 100 for
		// 60, which is 30 missing at 2 each.
		GameRun.run("tap tabItems", "tap tabFuel", "tap btnBuyLife");
		Assert.Equal(100f, g.activeProgressBars[0]);
		Assert.Equal(940, g.activeMoney);

		// The ad refill shows only online, with a bar short and the day's ads not used up.
		Assert.Null(EngineHost.findActive("btnAdsBuy"));
		TORVOROConst.isInternetConnection = true;
		GameRun.run("tap tabItems", "tap tabFuel", "tap btnAdsBuy");
		Assert.Equal(g.maxProgressBars[1], g.activeProgressBars[1]);
		g.activeProgressBars[0] = 10f;
		// The daily counter is raised until canShowAdsFor turns false. Even with life short at 10,
		// the button stays hidden.
		while (AdvertiseUtils.canShowAdsFor(AdvertiseUtils.ADS_REPAIR_REFUEL_DAILY))
			AdvertiseUtils.incrementAdsFor(AdvertiseUtils.ADS_REPAIR_REFUEL_DAILY);
		GameRun.run("tap tabItems", "tap tabFuel");
		Assert.Null(EngineHost.findActive("btnAdsBuy"));
	}

	[Fact]
	public void ItemsCostTheirPriceLessTheBonusStopAtNinetyNineKeepBuyingWhileHeldAndShortMoneyOpensTheBuyPanel()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		g.activeMoney = 1000;
		g.activeItemCostBonus = 25f;
		// Dynamite costs 150 here, a price of 200 less the 25% bonus, so 1000 drops to 850.
		GameRun.run("tap btnBackpack", "tap tabItems", "tap action_button_type_3");
		Assert.Equal(1, g.activeAction[(int)ActionButtonType.dynamite]);
		Assert.Equal(850, g.activeMoney);
		GameRun.run("tap btnInfoItems");
		Assert.Equal("info_buy_items_hint", EngineHost.findActive("lMessage").GetComponent<UILabel>().text);
		GameRun.run("tap btnOK");

		// At 99, a further tap buys nothing and costs nothing.
		g.activeAction[(int)ActionButtonType.dynamite] = 99;
		GameRun.run("tap action_button_type_3");
		Assert.Equal(99, g.activeAction[(int)ActionButtonType.dynamite]);
		Assert.Equal(850, g.activeMoney);

		// Held down, wooden holders (50 less 25%: 37) keep coming until the money runs out.
		GameRun.run("press action_button_type_5", "wait 60", "release action_button_type_5");
		int holders = g.activeAction[(int)ActionButtonType.woodenHolder];
		Assert.True(holders > 3, "bought " + holders);
		Assert.Equal(850 - holders * 37, g.activeMoney);

		// With 10 money, a bomb cannot be bought, so the buy panel opens and nothing changes.
		g.activeMoney = 10;
		GameRun.run("tap action_button_type_4");
		Assert.NotNull(EngineHost.findActive("BuyPanelActions"));
		Assert.Equal(0, g.activeAction[(int)ActionButtonType.bomb]);
		Assert.Equal(10, g.activeMoney);
	}

	[Fact]
	public void QuickSlotsTakeThreeItemsAndARemovedOneFreesItsSlot()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		// The three slots take 3, 4 and 5. The second tap on 3 adds no duplicate, and 0 is refused
		// while all slots are full.
		GameRun.run("tap btnBackpack", "tap btnAction_3", "tap btnAction_4", "tap btnAction_3", "tap btnAction_5", "tap btnAction_0");
		Assert.Equal(new byte[] { 3, 4, 5 }, g.activeButtonActions);
		GameRun.run("tap btnRemoveSlot_1");
		// A removed slot holds 255. The next item fills that gap, not the end.
		Assert.Equal(new byte[] { 3, 255, 5 }, g.activeButtonActions);
		GameRun.run("tap btnAction_0");
		Assert.Equal(new byte[] { 3, 0, 5 }, g.activeButtonActions);
		GameRun.run("tap btnInfoBackpack");
		Assert.Equal("info_actions_hint", EngineHost.findActive("lMessage").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ASlotItemWorksOnlyInPlayAndIsUsedUp()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		g.activeAction[(int)ActionButtonType.dynamite] = 2;
		g.activeAction[(int)ActionButtonType.life] = 1;
		// Dynamite takes slot 0 and life slot 1, the two buttons tapped below.
		g.setActionAsActive(ActionButtonType.dynamite);
		g.setActionAsActive(ActionButtonType.life);
		GameRun.frames(5);

		// Pausing and resuming puts the game back into play before the slots are used.
		GameRun.run("tap btnPause", "tap btnResume");
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 30));
		GameRun.run("tap btnAction1");
		Assert.Equal(g.maxProgressBars[0], g.activeProgressBars[0]);
		Assert.Equal(0, g.activeAction[(int)ActionButtonType.life]);

		int x = InGameController.getPlayer().getPlayerFieldX();
		int y = InGameController.getPlayer().getPlayerFieldY();
		// The cell below the digger is solid before the dynamite and becomes MineralExplosion
		// after it.
		Assert.NotEqual((byte)MineralType.mineralNone, g.activeFieldArray[x][y + 1]);
		GameRun.run("tap btnAction0");
		Assert.Equal(1, g.activeAction[(int)ActionButtonType.dynamite]);
		Assert.Equal((byte)MineralType.MineralExplosion, g.activeFieldArray[x][y + 1]);

		// Paused, the slot does nothing.
		GameController.get().pauseGame();
		// The slot handler is called directly while the game is paused, and the count stays at 1.
		GameController.getMainUI().onClickAction0();
		Assert.Equal(1, g.activeAction[(int)ActionButtonType.dynamite]);
	}

	[Fact]
	public void AnUpgradeCostsTheNextLevelsPriceRebuildsTheStatsAndANewLevelSumChangesTheDigger()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		g.activeMoney = 2000;
		// Two fuel upgrades cost 500 and then 1200, leaving 300. The label shows the next level as
		// 3/10.
		GameRun.run("tap btnUser", "tap btnUpgrade_1", "tap btnUpgrade_1");
		Assert.Equal(2, g.activePartsLevels[(int)UpgradePartItem.PART_FUEL]);
		Assert.Equal(2000 - 500 - 1200, g.activeMoney);
		Assert.Equal(Config.MAX_FUEL[2], g.maxProgressBars[1]);
		Assert.Equal("3/10", label("part_1", "tvLevel"));

		// Not enough money: the buy panel opens and nothing changes.
		GameRun.run("tap btnUpgrade_1");
		Assert.NotNull(EngineHost.findActive("BuyPanelActions"));
		Assert.Equal(2, g.activePartsLevels[(int)UpgradePartItem.PART_FUEL]);

		// A level sum of 10 makes the digger level 1 with its own model.
		g.activeMoney = 1000;
		// With armor at 7, upgrade 2 sets activeMaxVelX from MAX_SPEED_X[1] and brings the level
		// sum to 10.
		g.activePartsLevels[(int)UpgradePartItem.PART_ARMOR] = 7;
		GameRun.run("tap btnClose", "tap btnUpgrade_2");
		Assert.Equal(Config.MAX_SPEED_X[1], g.activeMaxVelX);
		Assert.Equal(1, InGameController.getPlayer().getActivePlayerLevel());
		Assert.Contains("digger_1", InGameController.getPlayer().GetComponentInChildren<DiggerMove>().gameObject.name);
		Assert.Equal("digger_1", EngineHost.findActive("UserPanelActions").GetComponent<UserPanelActions>().newDigger.diggerUnlockked.spriteName);
	}

	[Fact]
	public void ABaseSiteOffersTheBuildForItsCostAndTheCompassMovesOn()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();

		// Too poor: the failure message, and nothing is built.
		g.activeMoney = 0;
		goToBase(1);
		// Site 1 costs 10 diamonds and 5000 money.
		Assert.Equal("10", label("BaseBuildDialog", "lDiamonds"));
		Assert.Equal("5000", label("BaseBuildDialog", "lMoney"));
		GameRun.run("tap btnBuild");
		Assert.False(g.activeBaseBuilded[1]);
		Assert.NotNull(EngineHost.findActive("btnOK"));
		GameRun.run("tap btnOK");

		g.activeMoney = 3000;
		// Site 0 leaves 1000 money and 0 diamonds from 3000 and 5, so it costs 2000 and 5
		// diamonds.
		Game.addDiamonds(5, true);
		goToBase(0);
		// The nearest site is read before building. Afterwards it must point to another site.
		Vector2 site = GameController.get().getNearestBaseToBuild(null);
		GameRun.run("tap btnBuild");
		Assert.True(g.activeBaseBuilded[0]);
		Assert.Equal(1000, g.activeMoney);
		Assert.Equal(0, Game.getDiamonds());
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 30));
		Assert.NotEqual(site, GameController.get().getNearestBaseToBuild(null));
	}

	[Fact]
	public void TheTeleportListMovesTheDiggerToBuiltBasesOnlyAndPositionsAreClamped()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		g.activeBaseBuilded[2] = true;
		// pos holds the site's field x and y.
		int[] pos = (int[])g.basePosition[2];
		// The list's close button shows and works only with the list.
		Assert.Null(EngineHost.findActive("btnCloseTeleport"));
		// The close button appears only with the list open. After it, the base 3 entry is hidden.
		GameRun.run("tap btnStack", "tap btnCloseTeleport");
		Assert.Null(EngineHost.findActive("btnTeleportBase3"));
		// btnTeleportBase3 places the digger at field row -1.
		GameRun.run("tap btnStack", "tap btnTeleportBase3");
		Assert.Equal(-1, InGameController.getPlayer().getPlayerFieldY());
		// Base 2 is listed because it was marked built. The tap closes the list and moves the
		// digger to x times the box width and -y times the box height.
		GameRun.run("tap btnTeleportBase2");
		Assert.Null(EngineHost.findActive("btnTeleportBase2"));
		Vector3 p = InGameController.getPlayer().transform.position;
		Assert.Equal(pos[0] * Game.worldBoxSize.x, p.x, 2);
		Assert.Equal(-pos[1] * Game.worldBoxSize.y, p.y, 1);

		// Positions outside the map are clamped. x -5 becomes 1 and y 200 becomes 2.2; x 30
		// becomes 2.62 and y -20000 becomes -12799.1.
		InGameController.get().teleportPlayerToCoordinates(-5f, 200f);
		p = InGameController.getPlayer().transform.position;
		Assert.Equal(1f, p.x, 3);
		Assert.Equal(2.2f, p.y, 3);
		InGameController.get().teleportPlayerToCoordinates(30f, -20000f);
		p = InGameController.getPlayer().transform.position;
		Assert.Equal(2.62f, p.x, 3);
		Assert.Equal(-12799.1f, p.y, 1);
	}

	[Fact]
	public void TheMapPausesPlayMovesWithADragAndClosesBackToPlay()
	{
		GameRun.startNewGame();
		GameRun.run("tap btnMap");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(MapWorld.get().mapWorld.activeInHierarchy);
		float y = MapWorld.get().movableObject.transform.position.y;
		// A drag of 100 moves the map 3.5 down.
		GameRun.run("drag 0 100");
		Assert.Equal(y - 3.5f, MapWorld.get().movableObject.transform.position.y, 2);
		GameRun.run("tap btnClose");
		Assert.False(MapWorld.get().mapWorld.activeInHierarchy);
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 30));
	}

	[Fact]
	public void TheHudAndTheScoreTableShowTheGamesValues()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		g.activeMoney = 12345;
		g.activeProgressBars[0] = 25f;
		g.totalMoney = 4000;
		GameRun.frames(10);
		GameActions hud = GameController.getMainUI();
		Assert.Equal(Game.showMoney(12345), hud.tvMoney.text);
		// Life 25 of a maximum of 100 shows as a bar value of 0.25.
		Assert.Equal(0.25f, hud.lifeBar.value, 3);
		Assert.Equal(string.Empty + Game.getDiamonds(), hud.tvDiamonds.text);

		g.activeAction[(int)ActionButtonType.bomb] = 7;
		GameRun.run("tap btnUser");
		// The user panel's tvMoney_1 shows totalMoney, not activeMoney.
		Assert.Equal(Game.showMoney(4000), label("UserPanelActions", "tvMoney_1"));
		GameRun.run("tap btnClose", "tap btnBackpack", "tap tabItems");
		Assert.Contains(EngineHost.findActive("itemsTab").GetComponentsInChildren<ActionNumberScript>(), n => n.actionButtonType == ActionButtonType.bomb && n.numberOfItems.text == "7");
	}

	/// <summary>
	/// Puts the digger in the middle cell of base site id, on solid ground, and waits for the
	/// build dialog.
	/// </summary>
	private static void goToBase(int id)
	{
		int[] pos = (int[])Game.game().basePosition[id];
		// The cell under the site's middle becomes mineralField, so the digger stands on ground
		// there.
		Game.game().activeFieldArray[pos[0]][pos[1] + 1] = (byte)MineralType.mineralField;
		InGameController.get().teleportPlayerTo(pos[0], pos[1]);
		Assert.True(GameRun.runUntil(() => EngineHost.findActive("btnBuild") != null, 60), "build dialog");
	}

	private static string label(string parent, string name)
	{
		// Returns the text of the first label with that name under the active parent, or null when
		// there is none.
		foreach (UILabel l in EngineHost.findActive(parent).GetComponentsInChildren<UILabel>())
		{
			if (l.gameObject.name == name)
				return l.text;
		}
		return null;
	}
}
