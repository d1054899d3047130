/*
 * Drives a newly started game through its progress features: mission levels that open at depth
 * thresholds, the daily reward, the first-find mineral popup, tutorials, hints and one-time
 * messages, and the boss fight with its end panel. Each test begins with GameRun.startNewGame. It
 * then sets save fields directly, taps named UI objects through GameRun, and checks what is shown
 * with EngineHost.findActive. One helper opens the missions tab. The other sums the player's
 * holdings, so a reward of any type shows up as a rise in that sum.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MissionTests
{
	[Fact]
	public void MissionLevelsOpenAtTheirThresholdsAndAClaimPaysARandomReward()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();

		// 99 rows deep is not yet the first depth level (100).
		g.totalHeight = 99;
		openMissions();
		// Below the threshold the first level's claim button must not exist. btnClose then returns
		// to play before the height is raised.
		Assert.Null(EngineHost.findActive("btnClaim_29_0"));
		GameRun.tap("btnClose");
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 30));

		// At 100 the "new missions" popup slides in; a tap on it opens the missions tab.
		g.totalHeight = 100;
		AchievementPanelScript popup = GameController.get().achevementDialog;
		// The message names the step that timed out, so a failure points at the popup rather than
		// at a bare false.
		Assert.True(GameRun.runUntil(popup.isVisible, 60), "new missions popup");
		GameRun.tap("achevementDialog");
		Assert.NotNull(EngineHost.findActive("MissionsActions"));
		Assert.NotNull(EngineHost.findActive("btnClaim_29_0"));
		// Only the level just reached offers a claim. The next level, at 500 rows, stays hidden.
		Assert.Null(EngineHost.findActive("btnClaim_29_1"));

		// The reward may be money, diamonds or items, so the sum of all three is compared.
		long before = wealth();
		GameRun.tap("btnClaim_29_0");
		// Claiming moves the deep mission's next level from 0 to 1. That is what makes
		// btnClaim_29_1 the next button to appear.
		Assert.Equal(1, Game.config().getNextMissionForType(MissionType.mission_deep));
		Assert.NotNull(EngineHost.findActive("RewardAchieveGUI"));
		Assert.True(wealth() > before);
		GameRun.tap("btnCollect");
		// The next level asks for 500 rows.
		Assert.Null(EngineHost.findActive("btnClaim_29_1"));
		g.totalHeight = 500;
		// The panel is refreshed with onShowUpdate rather than reopened, so it reads totalHeight
		// of 500 in place.
		MissionsActions.create().onShowUpdate();
		Assert.NotNull(EngineHost.findActive("btnClaim_29_1"));

		// Rewards: money 2000-10000, items and diamonds 1-5, times the mission level.
		for (int level = 1; level <= 4; level++)
		{
			// 300 draws per level sample the random range. For example, level 3 must give money
			// between 6000 and 30000, or 3 to 15 items or diamonds.
			for (int i = 0; i < 300; i++)
			{
				GlobalRewardItems r = MissionsButtonScript.randomReward(level);
				if (r.rewardType == RewardType.REWARD_MONEY)
					Assert.InRange(r.toAdd, 2000 * level, 10000 * level);
				else
					Assert.InRange(r.toAdd, level, 5 * level);
			}
		}
	}

	[Fact]
	public void TheDailyRewardComesOnceADay()
	{
		GameRun.startNewGame();
		bool ended = false;
		// Right after the start no reward is due. The call therefore runs its end callback at once
		// and opens no panel.
		RewardAchieveGUI.onShowRandomDailyReward(delegate () { ended = true; });
		Assert.True(ended);
		Assert.Null(EngineHost.findActive("RewardAchieveGUI"));

		// 801 minutes later the next one is due.
		TORVORO.conf().timeDailyRewardLast -= 801;
		// With the last reward time moved back, this call must open the panel and pay before
		// anything is tapped.
		long before = wealth();
		ended = false;
		RewardAchieveGUI.onShowRandomDailyReward(delegate () { ended = true; });
		Assert.NotNull(EngineHost.findActive("RewardAchieveGUI"));
		Assert.True(wealth() > before);
		// While the reward panel is open the end callback is held back. It runs only when
		// btnCollect is tapped.
		Assert.False(ended);
		GameRun.tap("btnCollect");
		Assert.True(ended);
		// Once collected, the reward cannot be offered again at once.
		Assert.False(TORVORO.conf().canShowDailyRewardDialog());
	}

	[Fact]
	public void AMineralsWikiPopupShowsAtItsFirstFindOnly()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		AchievementPanelScript popup = GameController.get().achevementDialog;
		int x = InGameController.getPlayer().getPlayerFieldX();
		int y = InGameController.getPlayer().getPlayerFieldY();
		// The two cells straight below the digger become coal, so digging down meets coal twice in
		// a row.
		g.activeFieldArray[x][y + 1] = (byte)MineralType.mineralCOAL;
		g.activeFieldArray[x][y + 2] = (byte)MineralType.mineralCOAL;
		// The first coal is a first find. Reaching a count of 1 must raise the wiki popup by then.
		Assert.True(GameRun.digDown(() => g.activeMinerals[(int)MineralType.mineralCOAL] == 1));
		Assert.True(popup.isVisible());
		GameRun.tap("achevementDialog");
		Assert.True(GameRun.runUntil(() => !popup.isVisible(), 30));
		// The second coal is no longer a first find, so the popup stays hidden.
		Assert.True(GameRun.digDown(() => g.activeMinerals[(int)MineralType.mineralCOAL] == 2));
		Assert.False(popup.isVisible());
	}

	[Fact]
	public void EachTutorialShowsOnce()
	{
		GameRun.startNewGame();
		// startNewGame leaves the start tutorial's pref at 10. With that value, showTutorialFor
		// runs the end callback at once and opens nothing.
		Assert.Equal(10, PlayerPrefs.GetInt("new_tutorial_" + (int)TutorialType.TUTORIAL_START));
		bool ended = false;
		GameController.showTutorialFor(TutorialType.TUTORIAL_START, delegate () { ended = true; });
		Assert.True(ended);
		Assert.False(GameController.get().isAnyTutorialOpened());

		GameController.showTutorialFor(TutorialType.TUTORIAL_SELL_MINERALS);
		Assert.True(GameController.get().isTutorialOpened(TutorialType.TUTORIAL_SELL_MINERALS));
		// An open tutorial stops the game clock. Finishing it sets timeScale back to 1.
		Assert.Equal(0f, Time.timeScale);
		// Its steps end it: it has no close button that would hide it without its end.
		Assert.Null(EngineHost.findActive("TutorialGui").transform.Find("btnClose"));
		// The sell-minerals tutorial has two steps, and tapping both ends it.
		GameRun.tap("steps_0");
		GameRun.tap("steps_1");
		Assert.False(GameController.get().isAnyTutorialOpened());
		Assert.Equal(1f, Time.timeScale);
		// A tutorial that has been finished does not open a second time.
		GameController.showTutorialFor(TutorialType.TUTORIAL_SELL_MINERALS);
		Assert.False(GameController.get().isAnyTutorialOpened());
	}

	[Fact]
	public void HintsShowAndEachMessageShowsOnce()
	{
		GameRun.startNewGame();

		// The fuel tab's info button shows its hint in the info dialog.
		GameRun.tap("btnBackpack");
		GameRun.tap("tabFuel");
		GameRun.tap("btnInfoFuel");
		InfoDialogAction info = GameController.get().infoDialogUI;
		Assert.True(info.isActiveAndEnabled);
		// The title label holds the key info_fuel as its text.
		Assert.Equal("info_fuel", info.lTitle.text);
		GameRun.tap("btnOK");
		Assert.False(info.isActiveAndEnabled);
		GameRun.tap("btnClose");
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 30));

		// An info message pauses the game until OK.
		GameController.get().showInfoDialog("test");
		Assert.Equal(0f, Time.timeScale);
		GameRun.tap("btnOK");
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 30));

		// A message is shown once and remembered in activeDialogs.
		GameController.get().showDialogMessage(DialogActionsTypes.DIALOG_BUILD_BASE_FAILED_NOT_ENOUGHT_RESOURCES);
		Assert.NotNull(EngineHost.findActive("btnOK"));
		GameRun.tap("btnOK");
		// The message's entry in activeDialogs reads 1 once it has been shown and confirmed.
		Assert.Equal(1, Game.game().activeDialogs[(int)DialogActionsTypes.DIALOG_BUILD_BASE_FAILED_NOT_ENOUGHT_RESOURCES]);
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 30));
		GameController.get().showDialogMessage(DialogActionsTypes.DIALOG_BUILD_BASE_FAILED_NOT_ENOUGHT_RESOURCES);
		// With the entry at 1, asking for the same message opens no dialog, so no OK button is
		// active.
		Assert.Null(EngineHost.findActive("btnOK"));
	}

	[Fact]
	public void TheBossFallsToBombsAndTheEndPanelOpensOnce()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();
		// The arena's side walls are solid whatever the world data holds there.
		g.activeFieldArray[0][GameProperties.mapYBoundary + 3] = (byte)MineralType.mineralCOAL;
		// The field array holds coal at x 0, yet getWorld reports mineralImmortal there.
		Assert.Equal(MineralType.mineralImmortal, GameWorldHelper.getWorld(0, GameProperties.mapYBoundary + 3));
		InGameController.get().teleportPlayerTo(5, GameProperties.mapYBoundary + 7);
		Assert.True(GameRun.runUntil(() => Game.isBossMode, 60), "boss fight");
		Assert.True(GameRun.runUntil(() => GameController.getMainUI().bossBar.gameObject.activeInHierarchy, 5), "boss bar");
		BossController boss = GameController.getBossCtr();
		// The boss must come within 2 units of the digger sideways, or the blasts set off around
		// the player would not reach it.
		Assert.True(GameRun.runUntil(() => Mathf.Abs(boss.transform.position.x - InGameController.getPlayer().transform.position.x) < 2f, 300), "boss near");

		// Each bomb takes 100 of the boss's 1000.
		for (int i = 0; i < 10 && Game.isBossMode; i++)
		{
			// One blast per pass at 100 each means ten passes end a 1000-strong boss. The loop
			// stops early once boss mode ends. Between blasts it waits for the freeze on the
			// digger to lift.
			GUtils.destroyNearPlayer(1);
			GameRun.runUntil(() => !Game.isUserFrozen, 30);
		}
		Assert.False(Game.isBossMode);
		// isBossDead holds 2 once the boss has fallen.
		Assert.Equal(2, g.isBossDead);
		Assert.True(GameRun.runUntil(() => EngineHost.findActive("EndGamePanelActions") != null, 30), "end panel");
		// Asking for the end again while its panel is open must not add a second
		// EndGamePanelActions.
		GameController.get().finishAndEndGame();
		GameRun.frames(10);
		Assert.Single(Object.FindObjectsOfType<EndGamePanelActions>());
		// The arena wall at x 5 is still immortal after the fight.
		Assert.Equal(MineralType.mineralImmortal, GameWorldHelper.getWorld(5, GameProperties.mapYBoundary + 3));

		GameRun.tap("btnContinue");
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 60));
		// Continuing refills the first bar to its maximum.
		Assert.Equal(g.maxProgressBars[0], g.activeProgressBars[0]);

		// The menu button saves too, as continue does.
		g.activeMoney = 4321;
		GameController.get().finishAndEndGame();
		Assert.True(GameRun.runUntil(() => EngineHost.findActive("EndGamePanelActions") != null, 30), "end panel again");
		GameRun.tap("btnMainMenu");
		// btnMainMenu writes the active slot's file. Its money must read back as 4321.
		Assert.Equal(4321, DiggerUtils.LoadGameV2(Game.slotFileName(Game.get().activeSaveSlot)).activeMoney);
	}

	private static void openMissions()
	{
		GameRun.tap("btnBackpack");
		GameRun.tap("tabMissions");
		Assert.NotNull(EngineHost.findActive("MissionsActions"));
	}

	/// <summary>
	/// Money, diamonds and action items together.
	/// </summary>
	private static long wealth()
	{
		// Each item count adds one unit per item, so 3 bombs raise the sum by 3, the same as 3
		// money.
		long sum = Game.game().activeMoney + Game.getDiamonds();
		foreach (short n in Game.game().activeAction)
			sum += n;
		return sum;
	}

}
