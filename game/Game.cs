/*
 * The game's central singleton, built on TORVORO and reached through get(). It holds the player's
 * Config (configGame) and the running game (newGameData); config() and game() create each of them
 * on first use if it is missing. Static fields hold session state such as diamondsOnSession, boss
 * life and volumes. Startup loads settings in onAwake, converts old save files during init, reads
 * tuning tables from remote data in startGame and then opens the menu scene. The field helpers
 * read and change activeFieldArray, indexed [x][y], and apply the effects of minerals, treasure,
 * lava and gas on score, money, fuel and life.
 */
using System;
using UnityEngine;

using Object = System.Object;
using UnityEngine.UI;

public class Game : TORVORO
{
	/// <summary>
	/// Never assigned here; get() reaches the instance through TORVORO.instance() instead.
	/// </summary>
	private static Game _gc;

	/// <summary>
	/// Loaded in onAwake from "otherSvg". When nothing loads, it is created with defaults and saved
	/// there.
	/// </summary>
	public static OtherSettings otherSet;

	public static float activeBossLife = 1000f;

	public static float maxBossLife = 1000f;

	public static float volumeInGameMusic = 0.2f;

	public static float volumeMenuMusic = 0.4f;

	/// <summary>
	/// Diamonds gained in the running session. getDiamonds adds them to the saved coins, and
	/// saveGame moves them into configGame.activeCoins and then zeroes this count.
	/// </summary>
	public static long diamondsOnSession = 0;

	public static int ADS_FREQU = 5;

	/// <summary>
	/// The running game. loadGame sets it, or game() creates and restarts it on first access.
	/// </summary>
	private GameSaveData newGameData;

	public Config configGame;

	public static bool isBossMode = false;

	public static bool isUserFrozen = false;

	public static long lastSaveGame = 0L;

	/// <summary>
	/// Size of one world cell in world units; cell (x, y) lies at (x, -y) times this size.
	/// </summary>
	public static Vector2 worldBoxSize = new Vector2 (1.28f, 1.28f);

	/// <summary>
	/// Half of worldBoxSize on each axis, stored as its own value, so the two must be changed
	/// together.
	/// </summary>
	public static Vector2 halfWorldBoxSize = new Vector2 (0.64f, 0.64f);

	public static bool blockControllAfterHit = false;

	/// <summary>
	/// The save slot (1-5) the running game is written to by forceSave.
	/// </summary>
	public int activeSaveSlot = 1;

	/// <summary>
	/// Set when a world scene is entered to continue a saved game rather than a new one.
	/// </summary>
	public bool isLoadingGame = false;

	public readonly object lockThis = new object ();

	/// <summary>
	/// Read once when the object is built, from the system's current region, for example "US".
	/// </summary>
	public string countryCode = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;

	public GameActions defaultGUI;

	public PlayerLogic playerObj;

	public GroundMove groundObj;

	public MovableGround movableGround;

	public MainMenuController mainMenuCtr;

	private IAPMainPanel shopUI;

	public static volatile bool isWorking = false;

	public static int number;

	private Game ()
	{
	}

	void showDialog (string title, string message)
	{
		// The dialog is destroyed when hidden, so each call builds a new one from "smallDialogUI".
		TORVORODialogBase panel = TORVORODialog.ShowDialog<TORVORODialogBase>("smallDialogUI", title, message);
		panel.destroyOnHide = true;
	}

	/// <summary>
	/// Matches the id exactly against the known products. Removing ads marks the full version as
	/// bought, each money pack adds its diamond count, and the full-level id does nothing. Any
	/// exception, such as one from a null id, is only logged, and the config is still saved
	/// afterwards.
	/// </summary>
	public override void onPurchased(string purchaseID, bool withDialog) {
		try {
			if (purchaseID.Equals(TORVOROGame.IAP_REMOVE_ADS)) {
				if (withDialog)
					this.showDialog("Success", "Full Digger Machine version bought");
				config().isFullVersionBought = true;
			} else if (purchaseID.Equals(TORVOROGame.IAP_FULL_LEVEL)) {
			} else if (purchaseID.Equals(TORVOROGame.IAP_MONEY_PACK_1)) {
				// Passing false adds the diamonds straight to configGame.activeCoins, which
				// saveConfig below writes at once, rather than to the session count, which waits
				// for saveGame.
				addDiamonds((long)TORVOROGame.IAP_MONEY_1, false);
				if (withDialog)
					this.showDialog("Success", "Bought " + TORVOROGame.IAP_MONEY_1 + " diaments.");
			} else if (purchaseID.Equals(TORVOROGame.IAP_MONEY_PACK_2)) {
				addDiamonds((long)TORVOROGame.IAP_MONEY_2, false);
				if (withDialog)
					this.showDialog("Success", "Bought " + TORVOROGame.IAP_MONEY_2 + " diaments.");
			} else if (purchaseID.Equals(TORVOROGame.IAP_MONEY_PACK_3)) {
				addDiamonds((long)TORVOROGame.IAP_MONEY_3, false);
				if (withDialog)
					this.showDialog("Success", "Bought " + TORVOROGame.IAP_MONEY_3 + " diaments.");
			} else if (purchaseID.Equals(TORVOROGame.IAP_MONEY_PACK_4)) {
				addDiamonds((long)TORVOROGame.IAP_MONEY_4, false);
				if (withDialog)
					this.showDialog("Success", "Bought " + TORVOROGame.IAP_MONEY_4 + " diaments.");
			}
		} catch (Exception ex) {
			Debug.LogException (ex);
		}
		Game.get ().saveConfig ();
	}

	/// <summary>
	/// Maps a leaderboard type to the score the base class has stored for that board. Any other
	/// type gives null.
	/// </summary>
	private UM_Score getStoredScore(LeaderboardType typeFor)
	{
		switch(typeFor)
		{
		case LeaderboardType.TYPE_HEIGHT:
			return getLeaderboardScoreFor(TORVOROGame.LEADERBOARD_HEIGHT);
		case LeaderboardType.TYPE_MONEY:
			return getLeaderboardScoreFor(TORVOROGame.LEADERBOARD_MONEY);
		case LeaderboardType.TYPE_SCORE:
			return getLeaderboardScoreFor(TORVOROGame.LEADERBOARD_SCORE);
		case LeaderboardType.TYPE_DIAMOND:
			return getLeaderboardScoreFor(TORVOROGame.LEADERBOARD_DIAMOND);
		default:
			break;
		}
		return null;
	}

	public  void submitAndCheckScore(LeaderboardType typeFor, long newScore)
	{
		// Scores are submitted only with an internet connection and only in release builds.
		if (!TORVOROConst.isInternetConnection)
			return;

		if (TORVOROConst.isRelease == false) 
			return;

		try {
			UM_Score storedScore = getStoredScore(typeFor);
			// A missing stored score also cancels the submission. Equal scores are still
			// submitted: with 500 stored, a new 500 is submitted and a new 499 is not.
			if (storedScore == null || storedScore.LongScore > newScore)
			{
				TORVORO.d("Submit score - canceled for " + typeFor);
				return;
			}

			switch(typeFor)
			{
			case LeaderboardType.TYPE_HEIGHT:
				submitScoreFor(TORVOROGame.LEADERBOARD_HEIGHT, newScore);
				break;
			case LeaderboardType.TYPE_MONEY:
				submitScoreFor(TORVOROGame.LEADERBOARD_MONEY, newScore);
				break;
			case LeaderboardType.TYPE_SCORE:
				submitScoreFor(TORVOROGame.LEADERBOARD_SCORE, newScore);
				break;
			case LeaderboardType.TYPE_DIAMOND:
				submitScoreFor(TORVOROGame.LEADERBOARD_DIAMOND, newScore);
				break;
			default:
				break;
			}
		} catch(Exception ex) {
			Debug.LogException (ex);
		}
	}

	public override void onAwake(){
		// With more than two processor cores the target is 60 fps with a vSync count of 1.
		// Otherwise the target is 30 fps, syncing on every second vertical blank.
		if (SystemInfo.processorCount > 2) {
            Application.targetFrameRate = 60;
            QualitySettings.vSyncCount = 1;
        } else {
            Application.targetFrameRate = 30;
            QualitySettings.vSyncCount = 2;
        }
		   
        TORVOROSoundManager.sound();

		loadConfig();

		// When the "otherSvg" file gives nothing, defaults are created and written straight back,
		// so later launches load them.
		otherSet = TORVOROFilesUtils.Load<OtherSettings>("otherSvg");
		if (otherSet == null) {
			otherSet = new OtherSettings ();
			TORVOROFilesUtils.Save<OtherSettings> (otherSet, "otherSvg");
		}
	}

	/// <summary>
	/// Both the main-thread and the async init paths convert old saves. The flag only tells
	/// convertFromOld which thread it runs on.
	/// </summary>
	public override void gameInit(){
		convertSaves (true);
	}

	public override void asyncGameInit(){
		convertSaves (false);
	}

	public override void startGame(){
		// Read before the menu starts, because startMenu picks its dialogs from this value.
		DefaultValues.weHaveAnAccessToStorage = PermissionsManager.IsPermissionGranted (AN_ManifestPermission.WRITE_EXTERNAL_STORAGE);

		try {
			// Each table replaces the Config default only when the remote data gives an array. An
			// exception on one table skips all the steps after it and leaves their defaults in
			// place.
			int[] intTable = (int[])TORVORO.data ().getArray ("BASE_COST_VALUE").ToArray (typeof(int));
			if (intTable != null)
				Config.BASE_COST_VALUE = intTable;
			intTable = (int[])TORVORO.data ().getArray ("TRESURE_VALUE").ToArray (typeof(int));
			if (intTable != null)
				Config.TRESURE_VALUE = intTable;

			float[] floatTable = (float[])TORVORO.data ().getArray ("PART_ONE_COST").ToArray (typeof(float));
			if (floatTable != null)
				Config.PART_ONE_COST = floatTable;
			floatTable = (float[])TORVORO.data ().getArray ("ACTION_COST").ToArray (typeof(float));
			if (floatTable != null)
				Config.ACTION_COST = floatTable;
			floatTable = (float[])TORVORO.data ().getArray ("MINERAL_COST").ToArray (typeof(float));
			if (floatTable != null)
				Config.MINERAL_COST = floatTable;

			// getInt falls back to 30 and 10 when these keys are absent.
			Config.NEW_LIFE_COST = TORVORO.data().getInt("NEW_LIFE_COST", 30);
			Config.DIAMOND_FOR_ADS = TORVORO.data().getInt("DIAMOND_FOR_ADS", 10);
		} catch(Exception ex) {
			Debug.LogException (ex);
		}
		// The menu starts even when reading the tables failed.
		StartCoroutine (startMenu ());
	}

	/// <summary>
	/// The menu lives in its own scene: it is loaded first (its MainMenuSC shows the ad before the
	/// menu, TORVOROOurAds), then started and offered the start dialogs. The server's gifts are asked
	/// for and the come-back notices scheduled.
	/// </summary>
	private System.Collections.IEnumerator startMenu () {
		yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync (TORVOROLevelConfig.LevelID.MenuView);
		MainMenuController.get ().startGame ();
		// Gifts and local notices are optional components, and each step is skipped when its
		// component is missing.
		if (GetComponent<DiggerGiftsScript> () != null)
			GetComponent<DiggerGiftsScript> ().checkAndGiveGifts ();
		if (LocalNotificationUtils.get () != null)
			LocalNotificationUtils.get ().updateLocalNotification ();

		// Without storage access, the storage notice and the games panel are both shown. With
		// access, the games panel is skipped whenever showRateDialog returns true.
		if (!DefaultValues.weHaveAnAccessToStorage) {
			this.showNoStorageAllowedData(null);
			ShowOurGamePanel panel = TORVORODialog.CreateViewAsDialog<ShowOurGamePanel>("ourGameDialogUI");
			panel.destroyOnHide = true;
			panel.showPanel();
		} else {
			if (MainMenuController.get().showRateDialog())
				yield break;
			
			ShowOurGamePanel panel = TORVORODialog.CreateViewAsDialog<ShowOurGamePanel>("ourGameDialogUI");
			panel.destroyOnHide = true;
			panel.showPanel();
		}
	}

	protected override string createLoadingIAPPanel() {
		return "panelIAP";
	}

	protected override string createLoadingScreenPanel() {
		return "panelLoading";
	}

	protected override string createLoadingStartScreenPanel() {
		return "startLogoUI";
	}

	/// <summary>
	/// Returns true only for the menu scene. Any other scene first has the game state set to Pause
	/// and is then paused through GameController.
	/// </summary>
	protected override bool onGameIsActive(int sceneId) {
		if (sceneId == TORVOROLevelConfig.LevelID.MenuView)
			return true;
		
		GameController.mainGS = GameLiveStatus.Pause;
		GameController.get ().needToPauseGame ();
		
		return false;
	}

	protected override void onGameIsInactive(int sceneID) {
		// Every world scene (2-4) is in game, not only the first.
		if (sceneID >= TORVOROLevelConfig.LevelID.InGame) {
			GameController.get ().needToPauseGame ();
		}
	}

	public void showNoStorageAllowedData(DelegateOnDialogClicked del)
	{
		TORVOROGuiPanelInterface panel = TORVORODialog.CreateViewAsDialog<TORVOROGuiPanelInterface>("panelDialogUI", del);
		panel.destroyOnHide = true;
		panel.onShow ();
	}

	public override void addIAPS()
	{

	}

	/// <summary>
	/// Registers each id in ACHIEVEMENTS_LIST as an achievement that uses the same id for Android,
	/// iOS and its generic id. An exception stops the rest of the list.
	/// </summary>
	protected override void onConnected()
	{
		try {
			for (int q = 0; q < TORVOROGame.ACHIEVEMENTS_LIST.Count; q++) {

				UM_Achievement nAcvmt = new UM_Achievement ();
				nAcvmt.AndroidId = TORVOROGame.ACHIEVEMENTS_LIST[q];
				nAcvmt.IOSId = nAcvmt.AndroidId;
				nAcvmt.id = nAcvmt.AndroidId;
				UltimateMobileSettings.Instance.AddAchievement (nAcvmt);
			}
		} catch(Exception ex) {
			Debug.LogException (ex);
		}
	}

	#region Configs

	/// <summary>
	/// Loads the base config first, then this game's Config. If none loads, a new one with the full
	/// version not bought is created and saved. A negative highscore is replaced by long.MaxValue
	/// and saved. The base class's result is what gets returned.
	/// </summary>
	public override bool loadConfig() {
		bool created = base.loadConfig();
		try {
			this.configGame = DiggerUtils.Load();
			if (this.configGame == null) {
				// create new config
				this.configGame = new Config();
				this.configGame.isFullVersionBought = false;

				DiggerUtils.Save(this.configGame);
			}

			if (this.configGame.highscore < 0) {
				this.configGame.highscore = long.MaxValue;

				DiggerUtils.Save(this.configGame);
			}
		} catch (Exception ex) {
			Debug.LogException(ex);
		}
		return created;
	}
		
	public override void saveConfig() {
		base.saveConfig();
		try {
			// When configGame is not set yet, only the base config is written.
			if (this.configGame == null)
				return;
				
			DiggerUtils.Save(this.configGame);
		} catch (Exception ex) {
			Debug.LogException(ex);
		}
	}

	#endregion
		
	public IAPMainPanel onOpenShopUI(DelegateOnDialogClicked dialogDel) {
		// The panel is kept so that isShopUIOpen can check it later.
		this.shopUI = TORVORODialog.CreateViewAsDialog<IAPMainPanel>("shopDiamondUI", dialogDel);
		return this.shopUI;
	}

	public bool isShopUIOpen() {
		// Unity's null check treats a destroyed panel as null, so a destroyed panel counts as
		// closed.
		if (this.shopUI != null && this.shopUI.isActiveAndEnabled)
			return true;

		return false;
	}

	#region Helpers

	/// <summary>
	/// Reads SDK_INT through the same three JNI calls as BelteRexV2.getAndroidSDKLevel, but logs
	/// through Log.
	/// </summary>
	public static int GetSDKLevel()
	{
		IntPtr  VERSION = AndroidJNI.FindClass("android.os.Build$VERSION");
		IntPtr  sdkIntField = AndroidJNI.GetStaticFieldID(VERSION, "SDK_INT", "I");
		int     sdkLevel = AndroidJNI.GetStaticIntField(VERSION, sdkIntField);
		
		Log.d("ANDROID VERSION: " + sdkLevel);

		return sdkLevel;
	}

	/// <summary>
	/// For each of the five slots, an old save is converted only when fileExistV2 finds no file for
	/// the ".gd" name. The old ".gd" file is tried first and the ".dat" file second, and both
	/// convert into the ".gd" name. For example, slot 3 checks "/savedGames3.gd" and then
	/// "/savedGames3.dat". A slot whose old data loads as null is skipped, and an exception in one
	/// slot does not stop the others.
	/// </summary>
	public void convertSaves(bool isMainThread) {
		this.updateStatus("Start converting saves...");
		for (int i = 0; i < 5; i++) {
			try {
				string nameN = "/savedGames" + (i+1) + ".gd";

				
				if (DiggerUtils.fileExistV2(nameN) == false && DiggerUtils.fileExist(nameN)) {
					// TRY CONVERT
					this.updateStatus("File " + nameN + " converting... ");

					GameData toLoad = DiggerUtils.LoadGame(nameN);
					if (toLoad == null) {
						continue;
					}

					GameSaveData newData = new GameSaveData ();
					newData.convertFromOld (toLoad, nameN, isMainThread);
					continue;
				} 

				string nameO = "/savedGames" + (i+1) + ".dat";
				if (DiggerUtils.fileExistV2(nameN) == false && DiggerUtils.fileExist(nameO)) {
					// TRY CONVERT
					this.updateStatus("File " + nameN + " converting... ");
					
					GameData toLoad = DiggerUtils.LoadGame(nameO);
					if (toLoad == null) {
						continue;
					} 
					
					GameSaveData newData = new GameSaveData ();
					newData.convertFromOld (toLoad, nameN, isMainThread);
					continue;
				} 
			} catch (Exception ex) {
				Debug.LogException(ex);
			}
		}
	}

	public void saveGame(string toSave) {
		try {
			// Folds the session diamonds into the saved coins and clamps the total at zero. The
			// session count is then zeroed so the diamonds are not counted twice. Finally the game
			// data is written and the config is saved with the new coin total.
			Game.get ().configGame.activeCoins += (int)Game.diamondsOnSession;
			if (Game.get ().configGame.activeCoins < 0)
				Game.get ().configGame.activeCoins = 0;

			Game.diamondsOnSession = 0L;

			DiggerUtils.SaveGameV2 (newGameData, toSave);

			Game.get ().saveConfig ();
		} catch(Exception ex) {
			Debug.LogException (ex);
		}
	}

	public void loadGame(string toLoad) {
		try {
			// Drops the session diamonds and reloads the config before reading the slot. If the
			// slot loads as null, a restarted game is used in its place.
			Game.diamondsOnSession = 0L;
			this.loadConfig ();
			BelteRex.LogController.logd("===== LOADING GAME =======");
			newGameData = DiggerUtils.LoadGameV2 (toLoad);
			if (newGameData == null) {
				Debug.LogError("Error while loading game...");
				newGameData = new GameSaveData ();
				newGameData.restartGame();
			}
		} catch(Exception ex) {
			Debug.LogException(ex);
		}
	}

	public void saveAchievements() {
		try {
			// Outside release builds, only the config is saved. In release builds, total coins are
			// always offered to their leaderboard. Score, depth and money are each raised to the
			// running game's value and submitted only when that value beats the stored best. The
			// config is saved last.
			if(TORVOROConst.isRelease == false) {
				DiggerUtils.Save (config());
				return;
			}
			Game.get().submitAndCheckScore(LeaderboardType.TYPE_DIAMOND, config().totalCoins);
			
			if (config().highscore < game().activeScore) {
				config().highscore = game().activeScore;
				Game.get().submitAndCheckScore(LeaderboardType.TYPE_SCORE, config().highscore);
			}
			
			if (config().undergroundDistance < game().totalHeight) {
				config().undergroundDistance = game().totalHeight;
				Game.get().submitAndCheckScore(LeaderboardType.TYPE_HEIGHT, config().undergroundDistance);
			}
			
			if (config().maxMoney < game().totalMoney) {
				config().maxMoney = game().totalMoney;
				Game.get().submitAndCheckScore(LeaderboardType.TYPE_MONEY, config().maxMoney);
			}
			
			DiggerUtils.Save (config());
		} catch(Exception ex) {
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Coordinates out of range read as mineralNone. The length of column 0 bounds y for every
	/// column: with 20 columns of 100 cells, both (20, 5) and (3, 100) give mineralNone.
	/// </summary>
	public static MineralType getMineralTypeInField(int x, int y) {
		if (x < 0 || y < 0)
			return MineralType.mineralNone;

		if (x >= game ().activeFieldArray.Length || y >= game ().activeFieldArray [0].Length) {
			return MineralType.mineralNone;
		}

		return (MineralType)game().activeFieldArray[x][y];
	}

	/// <summary>
	/// By default the diamonds go to the session count. With onlyToSession false they go straight
	/// to the saved coins, which are clamped at zero, so a negative amount cannot push the balance
	/// below 0.
	/// </summary>
	public static void addDiamonds(long toAdd, bool onlyToSession = true) {
		if (onlyToSession)
			Game.diamondsOnSession += toAdd;
		else {
			Game.config().activeCoins += (int)toAdd;
			if (Game.config().activeCoins < 0)
				Game.config().activeCoins = 0;
		}
	}

	/// <summary>
	/// The balance shown to the player: saved coins plus session diamonds not yet saved.
	/// </summary>
	public static long getDiamonds() {
		return Game.config().activeCoins + Game.diamondsOnSession;
	}

	public static void setFieldAsDigging(int x, int y)
	{
		// The order matters. The dig effects are applied first and setFieldAsDigged clears the
		// cell; setFieldAs then marks it as being dug.
		setFieldAsDigged (x, y);
		setFieldAs (x, y, MineralType.mineralNoneDigging);
	}

	public static void setFieldAsDigged(int x, int y) {
		try {
			if (x < 0 || y < 0)
				return;
			
			// Cells are skipped without a GUI, because most branches below show action text.
			if (Game.get ().defaultGUI == null)
				return;
			
			if (x >= game().activeFieldArray.Length || y >= game().activeFieldArray[0].Length)
				return;
			
			// Every dug cell costs 0.1 fuel, whatever it holds, before any other check.
			Game.game().activeProgressBars[(int)ProgressType.Fuel] -= 0.1f;

			MineralType m = Game.getMineralTypeInField (x, y);

			// The wiki count runs before the backpack check, so a mineral met with a full backpack
			// is still counted.
			Game.checkMineralWiki (m);
			
			// Coal through diamond go into the backpack. With a full backpack nothing is added,
			// but the cell is still cleared at the end. Score grows by 5 times (enum value + 1),
			// so a mineral with value 2 gives 15.
			if ((int)m >= (int)MineralType.mineralCOAL && (int)m <= (int)MineralType.mineralDIAMOND) {
				if (!Game.get ().updateAndCheckBackpackNumbers ()) {
					Game.get ().defaultGUI.showActionAs (Localization.Get ("action_backpack_is_full"), ActionTextType.ACTION_INFO);
					Game.soundPlayer ().playItemUnavailable ();
					GameController.showTutorialFor (TutorialType.TUTORIAL_SELL_MINERALS, null);
				} else {
					Game.soundPlayer ().playFoundSomething ();
					
					Game.game().activeScore += 5 * ((int)m + 1);
					Game.game().activeMinerals [(int)m]++;
					Game.get ().defaultGUI.showActionAs ("+1 " + Localization.Get (Config.MINERAL_TEXT [(int)m]), ActionTextType.ACTION_MINERAL);
					Game.get ().defaultGUI.showActionAs ("" + Game.get ().numberOfBackpackMinerals () + "/" + Game.game().activeMaxMineralsNumber, ActionTextType.ACTION_INFO);
				}
			} else if (m == MineralType.mineral_coins) {
				Game.soundPlayer ().playFoundSomething ();
				Game.addDiamonds (1, true);
				Game.config ().totalCoins++;
				Game.get ().defaultGUI.showActionAs ("+1 " + Localization.Get ("action_add_coins"), ActionTextType.ACTION_MINERAL);
			} else if ((int)m >= (int)MineralType.mineralGOLD_BAR && (int)m <= (int)MineralType.mineralCHEST) {
				// Treasures from gold bar to chest are indexed from 0 into TRESURE_TEXT and
				// TRESURE_VALUE. Their value is added to both current and total money, and score
				// grows by 10 × (index + 1), so the second treasure gives 20.
				int indx = (int)m - (int)MineralType.mineralGOLD_BAR;
				Game.get ().defaultGUI.showActionAs (Localization.Get (Config.TRESURE_TEXT [indx]), ActionTextType.ACTION_MINERAL);
				Game.game().activeMoney += Config.TRESURE_VALUE [indx];
				Game.game().totalMoney += Config.TRESURE_VALUE [indx];
				Game.game().activeScore += 10 * (indx + 1);
				Game.soundPlayer ().playFoundSomething ();
			} else {
				if (m == MineralType.mineral_lawa_0 || m == MineralType.mineral_lawa_1) {
					// Lava costs 80% of max life, reduced by the resistance percent: with max life
					// 100 and 25% resistance, 80 - 20 = 60. The cell then becomes a bomb item, and
					// the early return skips the clearing step below.
					float val = Game.game().maxProgressBars [(int)ProgressType.Life] * 0.8f;
					if (Game.game().activeLawaResistancePercent > 0f) {
						val -= val * (Game.game().activeLawaResistancePercent / 100f);
					}

					Game.game().increment ((int)StatisticsType.mission_lawa, true);

					Game.lostLife (val, null);
					Game.game().activeFieldArray [x] [y] = (byte)MineralType.itemBOMB;
					return;
				} else if (m == MineralType.mineral_gas_0 || m == MineralType.mineral_gas_1) {
					// Gas works the same way at 60%: with max life 100 and 50% resistance it costs
					// 30. The cell becomes a nitro item.
					float val = Game.game().maxProgressBars [(int)ProgressType.Life] * 0.6f;
					if (Game.game().activeGasRersistancePercent > 0f) {
						val -= val * (Game.game().activeGasRersistancePercent / 100f);
					}

					Game.game().increment ((int)StatisticsType.mission_gas, true);

					Game.lostLife (val, null);
					Game.game().activeFieldArray [x] [y] = (byte)MineralType.itemNITRO;
					return;
				} 
				
				// Any other cell type gives 5 score.
				Game.game().activeScore += 5;
			}
			
			Game.game().activeFieldArray [x] [y] = (byte)MineralType.mineralNONE;
		} catch(Exception ex) {
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Writes outside the grid are ignored, using the same bounds as getMineralTypeInField.
	/// </summary>
	public static void setFieldAs(int x, int y, MineralType newFieldType) {
		if (x < 0 || y < 0)
			return;

		if (x >= game().activeFieldArray.Length || y >= game().activeFieldArray [0].Length)
			return;

		game().activeFieldArray [x] [y] = (byte)newFieldType;
	}

	public static void lostLife(float life) {
		lostLife (life, null);
	}

	/// <summary>
	/// Life is reduced and then clamped at 0. The loss is recorded in thousandths before clamping,
	/// so 1.5 life adds 1500. Losses below 1 give no sound or text, because (int)0.7 is 0; negative
	/// values behave the same way.
	/// </summary>
	public static void lostLife(float life, string text) {
		Game.game().activeProgressBars [(int)ProgressType.Life] -= life;
		
		Game.game().incrementBy((int)StatisticsType.mission_total_life_lost, (int)(life*1000), true);
		
		if (Game.game().activeProgressBars [(int)ProgressType.Life] < 0) {
			Game.game().activeProgressBars [(int)ProgressType.Life] = 0;
		}

		if ((int)life <= 0)
			return;
		
		Game.soundPlayer ().playHits ();
		
		if (text == null || text.Length == 0)
			Game.get ().defaultGUI.showActionAs ("-" + (int)life + " " + Localization.Get ("action_life"), ActionTextType.ACTION_ERROR);
		else
			Game.get ().defaultGUI.showActionAs ("-" + (int)(life) + " " + text, ActionTextType.ACTION_ERROR);
	}

	/// <summary>
	/// Sets the cell to type unless it holds a diamond item or is already empty. In both cases the
	/// player's checkIfNeedDestroyStoneFor is then called for that cell.
	/// </summary>
	public static void destroyField(int x, int y, MineralType type) {
		if (x < 0 || y < 0)
			return;
		
		if (Game.get ().defaultGUI == null)
			return;
		
		if (x >= game().activeFieldArray.Length || y >= game().activeFieldArray [0].Length)
			return;
		
		Log.d ("TYPE: " + type);
		
		int blockType = game().activeFieldArray [x] [y];
		
		if (blockType != (int)MineralType.itemDIAMOND && blockType != (int)MineralType.mineralNONE)
			game().activeFieldArray [x] [y] = (byte)type;
		
		Game.get ().playerObj.checkIfNeedDestroyStoneFor (x, y);
	}

	/// <summary>
	/// Sums every backpack mineral count. It returns false once the sum reaches the capacity: 10 of
	/// 10 is full, while 9 of 10 still has room.
	/// </summary>
	public bool updateAndCheckBackpackNumbers() {
		int count = 0;

		for (int i = 0; i < Game.game().activeMinerals.Length; i++) {
			count += Game.game().activeMinerals [i];
		}

		if (count >= Game.game().activeMaxMineralsNumber)
			return false;

		return true;
	}

	public int numberOfBackpackMinerals() {
		int count = 0;
		
		for (int i = 0; i < Game.game().activeMinerals.Length; i++) {
			count += Game.game().activeMinerals [i];
		}
		
		return count;
	}

	/// <summary>
	/// When GameController has no info dialog, it falls back to MNAndroidDialog and returns null.
	/// Otherwise it activates the dialog, fills it with localized text and returns it.
	/// </summary>
	public static InfoDialogAction showInfoDialog(string message, string name, string textureName) {
		if (GameController.get ().infoDialogUI == null) {
			MNAndroidDialog.Create (Localization.Get(name), Localization.Get (message));
			return null;
		}

		GameController.get ().infoDialogUI.gameObject.SetActive (true);
		GameController.get ().infoDialogUI.showInfoMessage (Localization.Get(message), Localization.Get(name), textureName);
		GameController.get ().infoDialogUI.onShow ();
		return GameController.get ().infoDialogUI;
	}

	public static void checkMineralWiki(MineralType mineralType) {
		// A mineral is counted only when the totals array is long enough for its index. The sound
		// and the achievement popup are skipped when checkWikiMineralForAndSet returns true.
		if (Game.game ().activeTotalMinerals != null && Game.game ().activeTotalMinerals.Length > 0 && Game.game ().activeTotalMinerals.Length > (int)mineralType) {
			Game.game ().activeTotalMinerals [(int)mineralType]++;
		}
		if (config ().checkWikiMineralForAndSet (mineralType))
			return;
		
		soundPlayer ().playFoundNewItem ();
		if (GameController.get ().achevementDialog != null)
			GameController.get ().achevementDialog.showWithText (mineralType);
	}

	#endregion

	#region Session

	/// <summary>
	/// Turning the notices on schedules them again; turning them off cancels them.
	/// </summary>
	public bool areNotificationEnabled {
		// Defaults to enabled when the key has never been stored.
		get { return PlayerPrefs.GetInt ("notifications_enabled", 1) == 1; }
		set {
			PlayerPrefs.SetInt ("notifications_enabled", value ? 1 : 0);
			// PlayerPrefs.Save writes the choice to disk now, not at quit.
			PlayerPrefs.Save ();
			if (LocalNotificationUtils.get () != null)
				LocalNotificationUtils.get ().updateLocalNotification ();
		}
	}

	public bool areAdsRemoved() {
		return config ().isFullVersionBought;
	}

	/// <summary>
	/// Writes the running game into its save slot, with the digger where it stands.
	/// </summary>
	public void forceSave() {
		// When a player exists, its current position is captured before saving. Otherwise the game
		// data is saved as it stands.
		if (InGameController.getPlayer () != null)
			InGameController.getPlayer ().forceGetActiveUserPosForSave ();
		saveGame (slotFileName (activeSaveSlot));
	}

	public override void loadGame() {
		// Loads the active slot's file, so slot 3 reads "/savedGames3.gd".
		loadGame (slotFileName (activeSaveSlot));
	}

	/// <summary>
	/// The file of a save slot (1-5), as the slot buttons name it.
	/// </summary>
	public static string slotFileName(int slot) {
		return "/savedGames" + slot + ".gd";
	}

	/// <summary>
	/// Loads a world scene; isLoadingGame tells its GameController to continue the saved game. An
	/// interstitial comes first between sessions, when TORVOROAds' rules allow one (AdsMgr).
	/// </summary>
	public void onLoadScene(int sceneID, bool isLoadingGame) {
		this.isLoadingGame = isLoadingGame;
		if (TORVOROAds.ads () != null)
			TORVOROAds.ads ().openInterstitialAds ();
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync (sceneID);
	}

	public void onShowRewardAds(AdsDelegateEndRewardAds endDelegate) {
		// The delegate is set before the ad opens, so it is already in place when the reward ad
		// ends.
		TORVOROAds.ads ().delegateEndRewardAds = endDelegate;
		TORVOROAds.ads ().openRewardAds ();
	}

	public void showNoInternetDialog() {
		this.showDialog (Localization.Get ("dialog_no_internet_title"), Localization.Get ("dialog_no_internet"));
	}

	public static string showMoney(ulong money) {
		// Groups digits with commas whatever the device culture, so 1234567 becomes "1,234,567".
		return money.ToString ("N0", System.Globalization.CultureInfo.InvariantCulture);
	}

	#endregion

	#region Static accessors

	public static Game get() {
		// Throws InvalidCastException when the TORVORO instance is not a Game; a null instance
		// passes through as null.
		return (Game) TORVORO.instance();
	}

	/// <summary>
	/// Returns null when no Game exists. On first use it loads or creates the config and sets
	/// isFullVersionBought to false, even on a loaded config. It also replaces a saveDate array
	/// that is missing or not five long with five zeros.
	/// </summary>
	public static Config config () {
		if (Game.get () == null)
			return null;

		if (Game.get ().configGame == null) {
			Game.get ().configGame = DiggerUtils.Load();
			if (Game.get ().configGame == null) {
				Game.get ().configGame = new Config();
			}
			Game.get ().configGame.isFullVersionBought = false;
		}

		if (Game.get ().configGame.saveDate == null || Game.get ().configGame.saveDate.Length != 5) {
			Game.get ().configGame.saveDate = new long[5];
			for (int i = 0; i < 5; i++) {
				Game.get ().configGame.saveDate[i] = 0;
			}
		}

		return Game.get ().configGame;
	}

	public static GameSaveData game() {
		// A missing game is created and restarted on first access, so callers get a fresh game
		// rather than null.
		if (Game.get ().newGameData == null) {
			Game.get ().newGameData = new GameSaveData ();
			
			Game.get ().newGameData.restartGame ();
		}

		return Game.get ().newGameData;
	}

	public static FactorySpriteManager factory() {
		return FactorySpriteManager.factory();
	}

	public static FactorySoundManager soundPlayer() {
		return FactorySoundManager.factory ();
	}

	public static PlayerMove player() {
		return Game.get ().groundObj.playerMove;
	}

	public static long getTime() {
		// Returns the same Unix seconds as BelteRexV2.getTimeInSeconds.
		return (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
	}

	#endregion
}
