using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests
{
	[Fact]
	public void NewGameDigsCoalIntoTheBackpackUntilItIsFull()
	{
		GameRun.startNewGame();
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		GameSaveData g = Game.game();
		Assert.Equal(0, g.worldTypeID);
		Assert.Equal(0, Game.get().numberOfBackpackMinerals());
		Assert.Equal(70f, g.activeProgressBars[0]);
		Assert.Equal(5f, g.activeProgressBars[1]);
		Assert.Equal(0, g.activeHeight);
		Assert.Equal(0, g.activeScore);

		// Coal under the digger: one coal in the backpack, 0.1 fuel, and the wiki learns coal.
		int x = InGameController.getPlayer().getPlayerFieldX();
		int y = InGameController.getPlayer().getPlayerFieldY() + 1;
		g.activeFieldArray[x][y] = (byte)MineralType.mineralCOAL;
		Assert.True(GameRun.digDown(() => g.activeMinerals[(int)MineralType.mineralCOAL] == 1));
		Assert.Equal(1, Game.get().numberOfBackpackMinerals());
		Assert.Equal(4.9f, g.activeProgressBars[1], 3);
		Assert.Equal(5, g.activeScore);
		Assert.True(GameController.get().achevementDialog.isVisible());
		Assert.True(Game.config().checkWikiMineralForAndSet(MineralType.mineralCOAL));

		// A full backpack refuses the next coal.
		GameRun.runUntil(() => !InGameController.getPlayer().userIsDigging(), 60);
		g.activeMinerals[(int)MineralType.mineralClay] = (short)(g.activeMaxMineralsNumber - 1);
		int below = InGameController.getPlayer().getPlayerFieldY() + 1;
		g.activeFieldArray[x][below] = (byte)MineralType.mineralCOAL;
		float fuel = g.activeProgressBars[1];
		Assert.True(GameRun.digDown(() => g.activeProgressBars[1] < fuel));
		Assert.Equal(1, g.activeMinerals[(int)MineralType.mineralCOAL]);
		Assert.Equal(g.activeMaxMineralsNumber, Game.get().numberOfBackpackMinerals());
		Assert.True(GameRun.runUntil(() => consoleShows(Localization.Get("action_backpack_is_full")), 30));

		// The first full backpack brings the selling tutorial, which stops the game until closed.
		Assert.True(GameController.get().isTutorialOpened(TutorialType.TUTORIAL_SELL_MINERALS));
		Assert.Equal(0f, Time.timeScale);
		GameRun.tap("steps_0");
		GameRun.tap("steps_1");
		Assert.False(GameController.get().isAnyTutorialOpened());

		// The digger drives into the dug cell: depth and the deepest row follow.
		Assert.True(GameRun.runUntil(() => !InGameController.getPlayer().userIsDigging(), 60));
		GameRun.frames(5);
		Assert.Equal(-below, g.activeHeight);
		Assert.Equal(below, g.totalHeight);

		// The birds fly left steadily, 0.01 units a second.
		Transform birds = EngineHost.findActive("birds").transform;
		float birdsX = birds.position.x, time = Time.time;
		GameRun.frames(90);
		Assert.Equal(birdsX - (Time.time - time) * 0.01f, birds.position.x, 0.002f);
	}

	[Fact]
	public void BackgroundPausesLavaHurtsLessTheResistanceAndTheGiftAtMinus500ComesOnce()
	{
		GameRun.startNewGame();
		GameSaveData g = Game.game();

		// Going to the background pauses the game; resume gives it back.
		EngineHost.applicationPause(true);
		Assert.NotNull(EngineHost.findActive("PauseActions"));
		Assert.Equal(0f, Time.timeScale);
		GameRun.tap("btnResume");
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 30));

		// Lava takes 80% of the maximum life (100), less 25% resistance: 60.
		g.activeLawaResistancePercent = 25f;
		float life = g.activeProgressBars[0];
		int x = InGameController.getPlayer().getPlayerFieldX();
		int y = InGameController.getPlayer().getPlayerFieldY() + 1;
		g.activeFieldArray[x][y] = (byte)MineralType.mineral_lawa_0;
		Assert.True(GameRun.digDown(() => g.activeProgressBars[0] < life));
		Assert.Equal(life - 60f, g.activeProgressBars[0], 3);

		// At depth 500 the gift dialog shows; its OK adds 10000 money, and it never shows again.
		GameRun.runUntil(() => !InGameController.getPlayer().userIsDigging(), 60);
		long money = g.activeMoney;
		g.activeFieldArray[x][501] = (byte)MineralType.mineralField;
		InGameController.get().teleportPlayerTo(x, 500);
		Assert.True(GameRun.runUntil(() => EngineHost.findActive("btnOK") != null, 60), "gift dialog");
		Assert.Equal(-500, g.activeHeight);
		GameRun.tap("btnOK");
		Assert.Equal(money + 10000, g.activeMoney);
		Assert.Equal(1, g.activeDialogs[(int)DialogActionsTypes.DIALOG_GIFT_MINUS_500]);
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 30));

		// A blast left in a cell that no tile shows is cleared when a tile comes to show it.
		g.activeFieldArray[x + 2][400] = (byte)MineralType.MineralExplosion2;
		InGameController.get().teleportPlayerTo(x, 400);
		GameRun.frames(10);
		Assert.Equal(MineralType.mineralNone, GameWorldHelper.getWorld(x + 2, 400));
		InGameController.get().teleportPlayerTo(x, 500);
		GameRun.frames(20);
		Assert.Equal(-500, g.activeHeight);
		Assert.Null(EngineHost.findActive("btnOK"));
		Assert.Equal(money + 10000, g.activeMoney);
	}


	private static bool consoleShows(string text)
	{
		foreach (UILabel label in GameController.getMainUI().consoleLabels)
		{
			if (label.gameObject.activeInHierarchy && label.text == text)
				return true;
		}
		return false;
	}
}
