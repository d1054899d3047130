/*
 * Checks saving and loading through the menus. It covers saving into a chosen slot and resuming it
 * after a restart, a new game in a chosen world and slot, leaving without saving, converting an
 * old BinaryFormatter save, and empty or damaged slots. A slot's file is savedGamesN.gd.v2 under
 * persistentDataPath, where N is the slot counted from 1, so slotButtons_1 writes savedGames2.
 * Restarts go through GameRun.start. onMenu and playOn serve as runUntil conditions, and playOn
 * also taps past the start tutorial and the daily reward.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveTests
{
	[Fact]
	public void GameSavedInSlotTwoLoadsBackWithMoneyBackpackPositionAndDugCells()
	{
		GameRun.startNewGame();
		string dir = Application.persistentDataPath;
		// The daily reward's collect autosaved the active slot (1).
		Assert.True(File.Exists(dir + "/savedGames1.gd.v2"));

		GameSaveData g = Game.game();
		int x = InGameController.getPlayer().getPlayerFieldX();
		// y is the cell below the digger. Coal placed there is dug by holding the down arrow.
		int y = InGameController.getPlayer().getPlayerFieldY() + 1;
		g.activeFieldArray[x][y] = (byte)MineralType.mineralCOAL;
		GameRun.run("press bottomArrow");
		Assert.True(GameRun.runUntil(() => g.activeMinerals[(int)MineralType.mineralCOAL] == 1, 60));
		GameRun.run("release bottomArrow");
		// Waiting for digging to stop, plus 10 frames, lets the digger settle in the dug cell
		// before its row is read.
		GameRun.runUntil(() => !InGameController.getPlayer().userIsDigging(), 60);
		GameRun.frames(10);
		g.activeMoney = 4321;
		// The 7 session diamonds are added to the config's coins when the game is saved, giving
		// coins + 7.
		Game.diamondsOnSession = 7;
		int coins = Game.config().activeCoins;
		int cellY = InGameController.getPlayer().getPlayerFieldY();
		Assert.Equal(y, cellY);

		// Pause, the way out, save and out, slot 2: the menu comes back.
		GameRun.run("tap btnPause");
		GameRun.run("tap btnMainMenu");
		GameRun.run("tap btnSaveAndOut");
		Assert.NotNull(EngineHost.findActive("PanelMultipleSaveLoadActions"));
		// The second slot button writes savedGames2 and later loads as active slot 2.
		GameRun.run("tap slotButtons_1");
		Assert.True(GameRun.runUntil(onMenu, 60), "menu");
		Assert.True(File.Exists(dir + "/savedGames2.gd.v2"));
		Assert.Equal(coins + 7, Game.config().activeCoins);
		// saveDate index 1 belongs to the second slot and is above 0 once it holds a save.
		Assert.True(Game.config().saveDate[1] > 0);

		// Quit, start again, load slot 2: its entry shows the save, and the world starts from it.
		GameRun.start();
		Assert.True(GameRun.runUntil(onMenu), "menu again");
		GameRun.run("tap onLoadGame");
		// The slot's text starts with its name line inside a colour tag. That shows the file was
		// read for the list.
		Assert.StartsWith("[ffff00]save_save 2[-]\n", EngineHost.findActive("slotButtons_1").GetComponent<ButtonLoadGameScript>().lExistSaveText.text);
		GameRun.run("tap slotButtons_1");
		Assert.True(GameRun.runUntil(playOn, 300), "play resumed");
		// Loading this save switches to build index 2.
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(2, Game.get().activeSaveSlot);
		g = Game.game();
		Assert.Equal(4321, g.activeMoney);
		Assert.Equal(1, g.activeMinerals[(int)MineralType.mineralCOAL]);
		Assert.Equal(1, Game.get().numberOfBackpackMinerals());
		Assert.Equal(x, InGameController.getPlayer().getPlayerFieldX());
		Assert.Equal(cellY, InGameController.getPlayer().getPlayerFieldY());
		// activeHeight is the negated field row, so row 5 would give -5.
		Assert.Equal(-cellY, g.activeHeight);
		Assert.Equal((byte)MineralType.mineralNone, g.activeFieldArray[x][y]);
		// Loading does not add the session diamonds a second time.
		Assert.Equal(coins + 7, Game.config().activeCoins);
	}

	[Fact]
	public void ANewGameFromTheStartPanelPlaysTheChosenWorldInTheChosenSlotAndAUsedSlotAsksFirst()
	{
		GameRun.startToMenu();
		// btnsSaves_1 picks the second slot and btnIceWorld the world with worldTypeID 1, which is
		// played in scene 3.
		GameRun.run("tap btnNewGame", "tap btnsSaves_1", "tap btnIceWorld");
		Assert.True(GameRun.runUntil(playOn, 300), "play");
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, Game.game().worldTypeID);
		Assert.Equal(2, Game.get().activeSaveSlot);
		Assert.True(File.Exists(Application.persistentDataPath + "/savedGames2.gd.v2"));

		GameRun.start();
		Assert.True(GameRun.runUntil(onMenu), "menu again");
		GameRun.run("tap btnNewGame", "tap btnsSaves_1");
		// A used slot first asks for confirmation. The world chooser opens only after OK.
		Assert.NotNull(EngineHost.findActive("btnNO"));
		Assert.Null(EngineHost.findActive("ChooseWorldPanel"));
		GameRun.run("tap btnOK");
		Assert.NotNull(EngineHost.findActive("ChooseWorldPanel"));
	}

	[Fact]
	public void QuittingWithoutSavingLeavesTheSlotAsItWas()
	{
		GameRun.startNewGame();
		string file = Application.persistentDataPath + "/savedGames1.gd.v2";
		// The bytes before leaving are kept, so the file can be checked for being unchanged.
		byte[] before = File.ReadAllBytes(file);
		Game.game().activeMoney = 99999;

		// Cancel keeps the pause panel; OK leaves for the menu without writing.
		GameRun.run("tap btnPause");
		GameRun.run("tap btnMainMenu");
		// Cancel closes only the leave prompt and keeps the pause panel.
		GameRun.run("tap btnCancel");
		Assert.Null(EngineHost.findActive("GoOutWithoutSaveActions"));
		Assert.NotNull(EngineHost.findActive("PauseActions"));
		GameRun.run("tap btnMainMenu");
		GameRun.run("tap btnOK");
		Assert.True(GameRun.runUntil(onMenu, 60), "menu");
		Assert.Equal(before, File.ReadAllBytes(file));
		// LoadGameV2 is given the name without the .v2 ending that the file on disk carries.
		Assert.NotEqual(99999, DiggerUtils.LoadGameV2("/savedGames1.gd").activeMoney);
	}

	[Fact]
	public void AnOldFormatSaveIsConvertedOnceAtStart()
	{
		// A fresh data directory makes the old save the only one, and it brings up the language
		// picker.
		string dir = GameRun.newDataDir();
		Directory.CreateDirectory(dir);
		GameData old = new GameData();
		old.activeMoney = 777;
		old.activeHeight = -12;
		old.activePositionX = 80f;
		old.activeProgressBars = new float[] { 50f, 20f };
		old.maxProgressBars = new float[] { 100f, 50f };
		old.activeMaxMineralsNumber = 10;
		old.activePartsLevels = new ArrayList { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
		old.activeMinerals = new int[] { 0, 0, 4 };
		ArrayList column = new ArrayList { 0, 0, 3 };
		old.activeFieldArray.Add(column);
		// The old-format save of the third slot is savedGames3.dat, written with BinaryFormatter.
		using (FileStream f = File.Create(dir + "/savedGames3.dat"))
			new BinaryFormatter().Serialize(f, old);

		GameRun.start();
		Assert.True(GameRun.runUntil(() => EngineHost.findActive("lLangName") != null), "language picker");
		GameRun.run("tap English");
		Assert.True(GameRun.runUntil(onMenu), "menu");
		GameSaveData converted = DiggerUtils.LoadGameV2("/savedGames3.gd");
		Assert.NotNull(converted);
		Assert.Equal(777, converted.activeMoney);
		Assert.Equal(-12, converted.activeHeight);
		Assert.Equal(80f, converted.activePositionX);
		// Column 0 of the old field, row 2, holds 3 and must read back as 3.
		Assert.Equal(3, converted.activeFieldArray[0][2]);
		Assert.Equal(10, converted.activePartsLevels[9]);
		// A shorter old array is padded to the current length.
		Assert.Equal(4, converted.activeMinerals[2]);
		// The old minerals array had 3 entries. The new one is as long as Config.MINERAL_COST.
		Assert.Equal(Config.MINERAL_COST.Length, converted.activeMinerals.Length);

		// A second start keeps the converted save as it has become.
		converted.activeMoney = 5;
		DiggerUtils.SaveGameV2(converted, "/savedGames3.gd");
		GameRun.start();
		Assert.True(GameRun.runUntil(onMenu), "menu again");
		Assert.Equal(5, DiggerUtils.LoadGameV2("/savedGames3.gd").activeMoney);
	}

	[Fact]
	public void AnEmptySlotCannotBeLoadedAndADamagedOneStartsAFreshGame()
	{
		GameRun.startToMenu();
		// Slot 4's file gets text that is not a save.
		File.WriteAllText(Application.persistentDataPath + "/savedGames4.gd.v2", "damaged");
		GameRun.run("tap onLoadGame");
		// The third slot has no file and is labelled save_empty. Tapping it keeps the menu scene
		// and the slot panel.
		Assert.Equal("save_empty", EngineHost.findActive("slotButtons_2").GetComponent<ButtonLoadGameScript>().lText.text);
		GameRun.run("tap slotButtons_2");
		GameRun.frames(5);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.NotNull(EngineHost.findActive("PanelMultipleSaveLoadActions"));

		GameRun.run("tap slotButtons_3");
		// The damaged slot starts a fresh game with 1000 money and no depth.
		Assert.Equal(1000, Game.game().activeMoney);
		Assert.Equal(0, Game.game().totalHeight);
		Assert.True(GameRun.runUntil(playOn, 300), "play resumed");
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(0, Game.get().numberOfBackpackMinerals());
	}

	private static bool onMenu()
	{
		return SceneManager.GetActiveScene().buildIndex == 1 && MainMenuController.get() != null && MainMenuController.get().mainMenu.isActiveAndEnabled;
	}

	/// <summary>
	/// Runs until play resumes, closing the start tutorial and the daily reward on the way.
	/// </summary>
	private static bool playOn()
	{
		// Only one tap is made per call. runUntil calls this repeatedly, so each dialog gets its
		// own tap in turn.
		foreach (string name in new[] { "steps_0", "steps_1", "btnCollect" })
		{
			if (EngineHost.findActive(name) != null)
			{
				GameRun.run("tap " + name);
				break;
			}
		}
		return GameRun.isPlaying();
	}
}
