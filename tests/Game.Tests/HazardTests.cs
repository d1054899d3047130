using System;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;

public class HazardTests
{
	[Fact]
	public void AStoneOverTheDugCellShakesFallsAndKillsTheDiggerThenTheRespawnPanelOpens()
	{
		GameRun.startNewGame();
		Player player = InGameController.getPlayer();
		int x = player.getPlayerFieldX();
		digDownTo(1);

		// A wooden holder with nothing under it collapses; the blast clears after its time.
		GameWorldHelper.updateWorld(MineralType.mineralNone, x + 1, 1);
		GameWorldHelper.updateWorld(MineralType.mineralWoodHolder, x + 1, 0);
		Assert.True(GameRun.runUntil(() => GameWorldHelper.getWorld(x + 1, 0) == MineralType.MineralExplosion2, 30), "collapse");
		Assert.True(GameRun.runUntil(() => GameWorldHelper.getWorld(x + 1, 0) == MineralType.mineralNone, 60), "cleared");

		// The stone over the digger shakes first, then falls into its cell.
		GameWorldHelper.updateWorld(MineralType.mineral_stone, x, 0);
		FieldActionsScript stone = GameController.getGameWorld().getField(x, 0).mInsideMineral.fieldScript;
		Assert.True(GameRun.runUntil(() => stone.GetComponent<StoneComponent>() != null && stone.GetComponent<StoneComponent>().isActivated, 60), "shaking");
		Assert.False(player.isPlayerDead());
		Assert.True(GameRun.runUntil(player.isPlayerDead, 150), "hit by the stone");
		Assert.Equal(0f, Game.game().activeProgressBars[0]);

		// The dying animation plays first; then the game pauses under the respawn panel.
		Assert.True(player.isDyingAnimation);
		Assert.Null(EngineHost.findActive("RespawnUI"));
		Assert.True(GameRun.runUntil(() => EngineHost.findActive("RespawnUI") != null, 60), "respawn panel");
		Assert.Equal(0f, Time.timeScale);
		// The compass hides under it, its distance with it.
		Assert.Null(EngineHost.findActive("tvCompasDistance"));
		Assert.Equal(MineralType.mineral_stone, GameWorldHelper.getWorld(x, 1));
	}

	[Fact]
	public void AHardLandingTakesLifeLessTheShield()
	{
		GameRun.startNewGame();
		Player player = InGameController.getPlayer();
		GameSaveData g = Game.game();
		float life = g.activeProgressBars[0];
		InGameController.get().teleportPlayerTo(player.getPlayerFieldX(), -4);
		Assert.True(GameRun.runUntil(() => g.activeProgressBars[0] < life, 90), "landing");
		Assert.False(player.isPlayerDead());
		Assert.True(GameRun.runUntil(() => !Game.blockControllAfterHit, 30));

		// 40 damage under a 25% shield takes 30.
		g.activeShieldPercent = 25f;
		life = g.activeProgressBars[0];
		player.hitToGround(40f);
		Assert.Equal(life - 30f, g.activeProgressBars[0]);

		// A flight of 90 frames lands at about 13 units/s: 13 × 0.6 × 13 less the shield is more than the life left.
		GameRun.run("press topArrow", "wait 90", "release topArrow");
		Assert.True(GameRun.runUntil(player.isPlayerDead, 120), "hard landing");
	}

	[Fact]
	public void PayingDiamondsRevivesOnTheSpotForTwentyTimesTheDeathsOfTheDay()
	{
		GameRun.startNewGame();
		Player player = InGameController.getPlayer();
		digDownTo(2);
		Game.config().activeCoins = 100;

		// 20, then 40; 60 is more than the 40 left, so the button is gone.
		foreach (int cost in new[] { 20, 40 })
		{
			die();
			long diamonds = Game.getDiamonds();
			Assert.True(GameRun.tap("btnBuyNewLife") || EngineHost.findActive("RespawnUI") == null);
			Assert.Equal(diamonds - cost, Game.getDiamonds());
			Assert.True(GameRun.runUntil(GameRun.isPlaying, 60), "revived");
			Assert.Equal(new Vector2(58, 2), new Vector2(player.getPlayerFieldX(), player.getPlayerFieldY()));
			Assert.Equal(Game.game().maxProgressBars[0], Game.game().activeProgressBars[0]);
		}
		Assert.Equal(3, PlayerPrefs.GetInt("userDeathToday", 1));
		die();
		Assert.Null(EngineHost.findActive("btnBuyNewLife"));
		GameRun.tap("btnClose");

		// Deaths counted yesterday do not raise today's price.
		PlayerPrefs.SetInt("userDeathTodayDay", BelteRexV2.getTodaysDay() - 1);
		die();
		GameRun.tap("btnBuyNewLife");
		Assert.Equal(20, Game.getDiamonds());
		Assert.Equal(2, PlayerPrefs.GetInt("userDeathToday", 1));
		Assert.Equal(BelteRexV2.getTodaysDay(), PlayerPrefs.GetInt("userDeathTodayDay", 0));
	}

	[Fact]
	public void GivingUpOrTheTimerLosesTheBackpackAndStartsAtTheSurface()
	{
		GameRun.startNewGame();
		Player player = InGameController.getPlayer();
		GameSaveData g = Game.game();
		digDownTo(3);
		g.activeMinerals[(int)MineralType.mineralCOAL] = 4;
		g.activeAction[0] = 2;
		g.activeProgressBars[1] = 0f;
		string save = "/savedGames" + Game.get().activeSaveSlot + ".gd";

		die();
		Assert.Equal(4, DiggerUtils.LoadGameV2(save).activeMinerals[(int)MineralType.mineralCOAL]);
		GameRun.tap("btnClose");
		Assert.Null(EngineHost.findActive("RespawnUI"));
		Assert.Equal(0, Game.get().numberOfBackpackMinerals());
		Assert.Equal(0, g.activeAction[0]);
		Assert.Equal(g.maxProgressBars[1], g.activeProgressBars[1]);
		Assert.Equal(0, DiggerUtils.LoadGameV2(save).activeMinerals[(int)MineralType.mineralCOAL]);
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 60), "restarted");
		Assert.Equal(62, player.getPlayerFieldX());
		Assert.True(player.getPlayerFieldY() < 0);

		// Left alone, the panel gives up after its 10 seconds.
		die();
		Assert.False(GameRun.runUntil(() => EngineHost.findActive("RespawnUI") == null, 290));
		Assert.True(GameRun.runUntil(() => EngineHost.findActive("RespawnUI") == null, 20));
		Assert.True(GameRun.runUntil(GameRun.isPlaying, 60), "restarted");
	}

	[Fact]
	public void AWatchedAdRevivesOnTheSpotThreeTimesADay()
	{
		// Online: the connection check of the pause before the panel reaches the stand-in server.
		StandInServer server = new StandInServer(0, Path.Combine(AppContext.BaseDirectory, "data"),
			Path.Combine(Path.GetTempPath(), "digger-server-tests"), TextWriter.Null);
		server.start();
		IWebProxy savedProxy = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.port);
		try
		{
			GameRun.startNewGame();
			Player player = InGameController.getPlayer();
			digDownTo(1);
			for (int i = 1; i <= 3; i++)
			{
				die();
				GameRun.tap("btnWatchAds");
				Assert.Null(EngineHost.findActive("RespawnUI"));
				Assert.True(GameRun.runUntil(GameRun.isPlaying, 60), "revived");
				Assert.Equal(new Vector2(58, 1), new Vector2(player.getPlayerFieldX(), player.getPlayerFieldY()));
				Assert.Equal(i < 3, AdvertiseUtils.canShowAdsFor(AdvertiseUtils.ADS_RESQUE_DIGGER_BY_WATCHING));
			}
			die();
			Assert.True(TORVOROConst.isInternetConnection);
			Assert.Null(EngineHost.findActive("btnWatchAds"));
		}
		finally
		{
			WebRequest.DefaultWebProxy = savedProxy;
			server.stop();
		}
	}

	/// <summary>
	/// Life runs out; returns when the respawn panel shows.
	/// </summary>
	private static void die()
	{
		Game.lostLife(1000f);
		Assert.True(GameRun.runUntil(() => EngineHost.findActive("RespawnUI") != null, 90), "respawn panel");
	}

	/// <summary>
	/// Holds the down arrow until the digger is in that row, and waits for the dig to end.
	/// </summary>
	private static void digDownTo(int row)
	{
		Player player = InGameController.getPlayer();
		Shell shell = new Shell(TextWriter.Null);
		shell.execute("press bottomArrow");
		Assert.True(GameRun.runUntil(() => player.getPlayerFieldY() == row, 150), "dug to row " + row);
		shell.execute("release bottomArrow");
		Assert.True(GameRun.runUntil(() => !player.userIsDigging(), 30));
		Assert.Equal(row, player.getPlayerFieldY());
	}
}
