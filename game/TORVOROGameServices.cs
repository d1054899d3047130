/*
 * Keeps the game's progress in sync with a named saved-games snapshot, and keeps its local config,
 * remote data files, parsed game data and leaderboard scores. loadOnlineGameState subscribes its
 * handlers and asks for the snapshot; ActionGameSaveLoaded applies the bytes through setOnlineSave
 * and reports through callLoadDelegate, while saveOnlineGameState writes a new snapshot. Both
 * sides share TORVOROConst.isLoadingSaves and the gameConfig fields saveSync, apiSaveVersion and
 * apiTranslationVersion. checkForANewData downloads and encrypts newer data files, and loadData
 * turns the data JSON into dataGame through recParseJSON. Subclasses supply the pause and resume
 * hooks used by OnApplicationPause.
 */
using AvoEx;
using NiceJson;
using SA.Common.Pattern;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;


public abstract class TORVOROGameServices : TORVOROMobileServices
{

	/// <summary>
	/// Passed as the cover image of every snapshot that saveOnlineGameState creates.
	/// </summary>
	public Texture2D texForSave = null;

	/// <summary>
	/// The one snapshot title used for loading and for creating, so both always address the same
	/// slot.
	/// </summary>
	public string gameSaveName = "Save-Only-Android";

	/// <summary>
	/// Filled only by loadData through recParseJSON.
	/// </summary>
	protected TORVOROData dataGame = new TORVOROData();

	/// <summary>
	/// Null until loadConfig or saveConfig runs; saveOnlineGameState and checkForANewData read it
	/// directly, so a null here ends in their catch blocks.
	/// </summary>
	protected TORVOROSavableGameConfig gameConfig;

	/// <summary>
	/// Carries the requested board from downloadLeaderboardsFor to its async callback; while empty,
	/// the callback drops the result.
	/// </summary>
	private string mLeaderboardName = string.Empty;
	/// <summary>
	/// Null until the first successful callback, and replaced whole on each later one.
	/// </summary>
	private List<UM_Score> leaderboardScoreList;

	/// <summary>
	/// Zero or less turns the score filter off.
	/// </summary>
	private long minHighscoreToCut = 0L;

	protected TORVOROGameServices()
	{
	}

	public override void loadOnlineGameState()
	{
		
		TORVOROBaseAbstract.i("loadOnlineGameState - Net: " + TORVOROConst.isInternetConnection + " IsClosing: " + TORVOROConst.isClosing + " PlayerConnected: " + this.isPlayerConnected() + " WasConnected: " + TORVOROConst.wasConnectedToServices);
		
		// Without network, while closing or with no signed-in player, the load ends at once and
		// reports false, so a waiting caller still gets its callback and the loading flag is
		// cleared.
		if (!TORVOROConst.isInternetConnection || TORVOROConst.isClosing || !this.isPlayerConnected())
		{
			
			TORVOROBaseAbstract.e("Can't load online game state...");
			TORVOROConst.isLoadingSaves = false;
			this.callLoadDelegate(false);
			return;
		}
		// Set before the async request; only ActionGameSaveLoaded or the catch below clears it
		// again.
		TORVOROConst.isLoadingSaves = true;


		if (this.gameConfig != null)
		{
			TORVOROBaseAbstract.i("(" + this.gameConfig.saveSync + ")Checking online game save - please wait...");
		}
		try
		{
			// Each handler is removed before it is added, so repeated calls leave one subscription
			// each instead of firing callbacks several times; a new-save request from the manager
			// runs saveOnlineGameState.
			GooglePlaySavedGamesManager.ActionGameSaveResult -= new Action<GP_SpanshotLoadResult>(this.ActionGameSaveResult);
			GooglePlaySavedGamesManager.ActionNewGameSaveRequest -= new Action(this.saveOnlineGameState);
			GooglePlaySavedGamesManager.ActionGameSaveLoaded -= new Action<GP_SpanshotLoadResult>(this.ActionGameSaveLoaded);
			GooglePlaySavedGamesManager.ActionGameSaveResult += new Action<GP_SpanshotLoadResult>(this.ActionGameSaveResult);
			GooglePlaySavedGamesManager.ActionNewGameSaveRequest += new Action(this.saveOnlineGameState);
			GooglePlaySavedGamesManager.ActionGameSaveLoaded += new Action<GP_SpanshotLoadResult>(this.ActionGameSaveLoaded);

			GooglePlaySavedGamesManager.ActionConflict -= ActionConflict;
			GooglePlaySavedGamesManager.ActionConflict += ActionConflict;

			// Asynchronous: the data arrives in ActionGameSaveLoaded and any clash in
			// ActionConflict.
			Singleton<GooglePlaySavedGamesManager>.Instance.LoadSpanshotByName(this.gameSaveName);
		
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
			TORVOROBaseAbstract.w("exception in loadOnlineGameState");
			TORVOROConst.isLoadingSaves = false;
			this.callLoadDelegate(false);
		}
	}

	public override void saveOnlineGameState()
	{
		
		TORVOROBaseAbstract.i("saveOnlineGameState - Net: " + TORVOROConst.isInternetConnection + " IsClosing: " + TORVOROConst.isClosing + " PlayerConnected: " + this.isPlayerConnected() + " WasConnected: " + TORVOROConst.wasConnectedToServices);
		
		// Unlike loading, a refused save calls no delegate; it only clears the loading flag.
		if (!TORVOROConst.isInternetConnection || TORVOROConst.isClosing || !this.isPlayerConnected())
		{
			TORVOROBaseAbstract.e("Can't save online game state");
			TORVOROConst.isLoadingSaves = false;
			return;
		}
		try
		{
			// Comes from the overridable getNewOnlineSaveArray, so subclasses can change what is
			// uploaded.
			byte[] newOnlineSaveArray = this.getNewOnlineSaveArray();
			TORVOROBaseAbstract.i("(" + this.gameConfig.saveSync + ")Saving data... please wait (" + newOnlineSaveArray + ")");
			// The description holds the saveSync value and the local time as month/day/year
			// hour:minute:second.
			string description = "(v" + this.gameConfig.saveSync + ")Modified data at: " + DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");
			Singleton<GooglePlaySavedGamesManager>.Instance.CreateNewSnapshot(this.gameSaveName, description, this.texForSave, newOnlineSaveArray, this.gameConfig.saveSync);
		}
		catch
		{
			// Failures are only logged, and no callback tells the caller.
			TORVOROBaseAbstract.w("exception in saveOnlineGameState");
		}
	}

	/// <summary>
	/// Default hook; it returns the base class's getOnlineSave bytes unchanged.
	/// </summary>
	protected virtual byte[] getNewOnlineSaveArray()
	{
		return this.getOnlineSave();
	}

	/// <summary>
	/// Keeps the snapshot with the greatest LastModifiedTimestamp and deletes each one it replaces;
	/// for timestamps 5, 9, 7 the 5 is deleted, 9 is kept and 7 is neither deleted nor loaded. The
	/// survivor is then loaded.
	/// </summary>
	private void ActionAvailableGameSavesLoaded(GooglePlayResult res)
	{
		TORVOROBaseAbstract.i("ActionAvailableGameSavesLoaded - " + res);
		
		if (res == null || res.IsFailed)
		{
			//loaded fail
			TORVOROBaseAbstract.w("Can't load saves or doesn't exist");
			return;
		}

		// Because an empty list returns here, the loop always sets oldest before it is loaded
		// below.
		if ((Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves == null) || (Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves.Count == 0))
		{
			TORVOROBaseAbstract.w("No saves available");
			return;
		}


		GP_SnapshotMeta oldest = null;
		foreach (GP_SnapshotMeta snapshotMeta in Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves)
		{
			if(oldest == null)
			{
				TORVOROBaseAbstract.d("FIRST " + snapshotMeta.Title + " " + snapshotMeta.LastModifiedTimestamp);
				oldest = snapshotMeta;
			}
			else
			{
				TORVOROBaseAbstract.d("TIMEP " + oldest.LastModifiedTimestamp + " " + snapshotMeta.LastModifiedTimestamp);
				// The comparison is strict, so on equal timestamps the earlier entry stays and
				// nothing is deleted.
				if(oldest.LastModifiedTimestamp < snapshotMeta.LastModifiedTimestamp)
				{
					//delete
					Singleton<GooglePlaySavedGamesManager>.Instance.DeleteSpanshotByName(oldest.Title);

					//update current
					oldest = snapshotMeta;
				}
			}
		}
		
		//load latest
		Singleton<GooglePlaySavedGamesManager>.Instance.LoadSpanshotByName(oldest.Title);
	}

	/// <summary>
	/// Resolves a clash by keeping whichever snapshot was modified later.
	/// </summary>
	private void ActionConflict(GP_SnapshotConflict result)
	{
		TORVOROBaseAbstract.e("Conflict Detected: ");

		//get snapshot we are currently working on
        GP_Snapshot mySnapshot = result.Snapshot;
        
        //get server provided snapshot that contains server version of the data
        GP_Snapshot serverSnapshot = result.ConflictingSnapshot;

		GP_Snapshot goodOne = mySnapshot;

		// For local 100 and server 200 the server copy wins; on a tie the local copy is kept.
		if(mySnapshot.meta.LastModifiedTimestamp < serverSnapshot.meta.LastModifiedTimestamp)
		{
			//server is better
			goodOne = serverSnapshot;
		}
        
        result.Resolve(goodOne);
	}

	// Load game state
	private void ActionGameSaveLoaded(GP_SpanshotLoadResult result)
	{


		// Unsubscribed at once so it runs once per load; loadOnlineGameState adds it again each
		// time.
		GooglePlaySavedGamesManager.ActionGameSaveLoaded -= new Action<GP_SpanshotLoadResult>(this.ActionGameSaveLoaded);
		
		
		TORVOROBaseAbstract.i("ActionGameSaveLoaded: " + result.Message);
		// A failed result, or setOnlineSave rejecting the bytes, falls back to the local files and
		// reports false.
		if (result == null || !result.IsSucceeded || !this.setOnlineSave(result.Snapshot.bytes))
		{
			TORVOROBaseAbstract.e("Something went wrong while loading online save...");

			//Sorry, but we cant load your save file from google accont
			TORVORO.instance().loadConfig();
			TORVORO.instance().loadGame();
			TORVOROConst.isLoadingSaves = false;
			this.callLoadDelegate(false);
		}
		else
		{
			TORVOROBaseAbstract.d("ActionGameSaveLoaded - success");

			TORVOROConst.isLoadingSaves = false;
			this.callLoadDelegate(true);
		}
	}

	//Save game state
	private void ActionGameSaveResult(GP_SpanshotLoadResult result)
	{
		// In release builds this handler does nothing, since all it does is log.
		if (TORVOROConst.isRelease)
		{
			return;
		}
		TORVOROBaseAbstract.d("ActionGameSaveResult: " + result.Message);
		if (result.IsSucceeded)
		{
			TORVOROBaseAbstract.d("Games Saved: " + result.Snapshot.meta.Title + " " + result.Snapshot.stringData);
		}
		else
		{
			TORVOROBaseAbstract.d("Games Save Failed");
		}
	}

	/// <summary>
	/// Holds the shared file lock, creates the config if missing, raises the sync counter through
	/// incSync and writes it as "gameConfigSave"; errors are logged, not thrown.
	/// </summary>
	public virtual void saveConfig()
	{
		try
		{
			lock (TORVORO.instance().fileLockThis)
			{
				if (this.gameConfig == null)
				{
					this.gameConfig = new TORVOROSavableGameConfig();
				}
				this.gameConfig.incSync();
				TORVOROFilesUtils.Save<TORVOROSavableGameConfig>(this.gameConfig, "gameConfigSave", string.Empty);
			}
		}
		catch (Exception ex)
		{
			TORVOROBaseAbstract.e("Error while saving config");
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Returns true only when no stored config existed and a new one was created and saved; an
	/// existing config or an error gives false.
	/// </summary>
	public virtual bool loadConfig()
	{
		bool result;
		try
		{
			lock (TORVORO.instance().fileLockThis)
			{
				this.gameConfig = TORVOROFilesUtils.Load<TORVOROSavableGameConfig>("gameConfigSave", string.Empty);
				if (this.gameConfig == null)
				{
					TORVOROBaseAbstract.i("Creating game config file");
					result = true;
					this.gameConfig = new TORVOROSavableGameConfig();
					// The device identifier is written only when the config is first created.
					this.gameConfig.userID = SystemInfo.deviceUniqueIdentifier;
					TORVOROFilesUtils.Save<TORVOROSavableGameConfig>(this.gameConfig, "gameConfigSave", string.Empty);
					return result;
				}
			}
			// Reached when a stored config was loaded.
			result = false;
		}
		catch (Exception ex)
		{
			TORVOROBaseAbstract.e("loadConfig - Error while loading config");
			Debug.LogException(ex);
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Coroutine that must be started by the caller; it waits for the download, then hands the text
	/// to delFinish when one is given.
	/// </summary>
	protected IEnumerator downloadFileFromULR(string url, onFinishTranslationDownload delFinish)
	{
		WWW www = new WWW(url);
		yield return www;
		TORVOROBaseAbstract.d("Parsing new translations...");
		string translations = www.text;
		if (delFinish != null)
		{
			delFinish(translations);
		}
		yield break;
	}

	/// <summary>
	/// A failed download throws on to checkForANewData, which then keeps the stored version, so
	/// the next start asks again.
	/// </summary>
	private void downloadFileFromUrl(string urlToFile, string saveFileAs)
	{
		using (System.Net.WebClient webClient = new System.Net.WebClient())
		using (System.IO.Stream stream = webClient.OpenRead(urlToFile))
		using (System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(stream))
		{
			// Reads the whole body, encrypts it with encryptVector and stores it under "data/";
			// checkAndLoadTranslationsFromLocal decrypts with the same vector, so the two must
			// stay paired.
			byte[] bytes = BelteRexV2.readAllBytes(binaryReader);
			bytes = AesEncryptor.EncryptIV(bytes, encryptVector);
			TORVOROFilesUtils.SaveFastBinary(saveFileAs, bytes, "data/");
		}
	}

	/// <summary>
	/// Sends the game name and both current versions in a blocking request; the returned status
	/// picks what to download. This method does not save the config, so raised versions last only
	/// if saveConfig runs later.
	/// </summary>
	public void checkForANewData()
	{
		try
		{
			// The folder must exist before downloadFileFromUrl writes into "data/".
			TORVOROFilesUtils.createFolder(TORVOROConst.gameSavePath + "data");
			updateStatus("Checking data...");
			string text = TORVORODataRequestUtils.postAPI("http://api.game-services.example/GAME_DATA/checkVersion.php?game=" + TORVORO.instance().gameName +
				"&data=" + this.gameConfig.apiSaveVersion
				+ "&localization=" + this.gameConfig.apiTranslationVersion);
			TORVOROBaseAbstract.d("Data: " + text);
			if (text == null)
			{
				return;
			}
			JsonObject jsonObject = (JsonObject)JsonNode.ParseJsonString(text);
			if (jsonObject == null)
			{
				return;
			}
			string status = (string)jsonObject["status"];
			// A missing status or "OK" means everything is current.
			if (status == null || status == "OK")
			{
				return;
			}
			if (status == "data&localization")
			{
				this.updateStatus("Downloading new data...");
				this.downloadFileFromUrl("http://api.game-services.example/GAME_DATA/data/" + TORVORO.instance().gameName + "/" +"Digger2 - Diggers.txt", "Digger2 - Diggers");
				this.downloadFileFromUrl("http://api.game-services.example/GAME_DATA/data/" + TORVORO.instance().gameName + "/" +"Digger2 - World0.txt", "Digger2 - World0");
				// Bumped only after both downloads succeed, since an exception skips it; for
				// example 4 becomes 5 and is sent on the next check.
				this.gameConfig.apiSaveVersion++;
				//localizations
				this.updateStatus("Downloading new translations...");
				this.downloadFileFromUrl("http://api.game-services.example/GAME_DATA/data/"+ TORVORO.instance().gameName + "/" + "Localization - Localization.txt", "Localization - Localization");
				// The new file is decrypted into localizableBytes before loadLocalization reads
				// it; in the other order the old text would load.
				this.checkAndLoadTranslationsFromLocal();
				TORVOROLocalization.loadLocalization();
				this.gameConfig.apiTranslationVersion++;
				return;
			}

			if (status == "data")
			{
				this.updateStatus("Downloading new data...");
				this.downloadFileFromUrl("http://api.game-services.example/GAME_DATA/data/" + TORVORO.instance().gameName + "/" + "Digger2 - Diggers.txt", "Digger2 - Diggers");
				this.downloadFileFromUrl("http://api.game-services.example/GAME_DATA/data/" + TORVORO.instance().gameName + "/" + "Digger2 - World0.txt", "Digger2 - World0");
				this.gameConfig.apiSaveVersion++;
				return;
			}

			if (status == "localization")
			{
				//localizations
				this.updateStatus("Downloading new translations...");
				this.downloadFileFromUrl("http://api.game-services.example/GAME_DATA/data/" + TORVORO.instance().gameName + "/" + "Localization - Localization.txt", "Localization - Localization");
				this.checkAndLoadTranslationsFromLocal();
				TORVOROLocalization.loadLocalization();
				this.gameConfig.apiTranslationVersion++;
				return;
			}
			// Any other status is ignored.
			return;
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
			return;
		}
	}

	/// <summary>
	/// A missing file or null data leaves TORVOROConst.localizableBytes as it was.
	/// </summary>
	protected void checkAndLoadTranslationsFromLocal()
	{
		if (!TORVOROFilesUtils.ExistSave("Localization - Localization", "data/"))
		{
			return;
		}

		byte[] data = TORVOROFilesUtils.LoadFastBinary("Localization - Localization", "data/");
		if (data == null)
		{
			return;
		}

		TORVOROConst.localizableBytes = AesEncryptor.DecryptIV(data, encryptVector);
	}

	/// <summary>
	/// Starts at the "data" object with an empty parent name, so plain values directly under it are
	/// skipped.
	/// </summary>
	public void loadData()
	{
		try
		{
			if (TORVOROConst.dataString == null)
			{
				return;
			}
			if (TORVOROConst.dataString.Length == 0)
			{
				return;
			}
			JsonObject jsonObject = (JsonObject)JsonNode.ParseJsonString(TORVOROConst.dataString);
			if (jsonObject == null)
			{
				return;
			}
			JsonObject dataObject = (JsonObject)jsonObject["data"];
			this.recParseJSON(dataObject, this.dataGame, string.Empty);
		}
		catch (Exception ex)
		{
			// A bad value stops parsing part-way; entries added before it stay in dataGame.
			if (ex != null)
			{
				TORVOROBaseAbstract.e(string.Empty + ex.Message);
			}
		}
	}

	/// <summary>
	/// A missing language is set to "English" in the config before it is applied.
	/// </summary>
	protected virtual void loadLanguage()
	{
		if (this.gameConfig.language == null)
		{
			this.gameConfig.language = "English";
		}
		try
		{
			TORVOROLocalization.Set(this.gameConfig.language);
			if (TORVOROFontMgr.mgr() != null)
			{
				TORVOROFontMgr.mgr().forceNotifyRefreshFont();
			}
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// Fills mainData from the "data" object: the name of the object holding a value gives its type,
	/// "ints", "floats", "strings" or "arrays" (comma-separated numbers, a float array when one has a
	/// decimal point, else an int array), e.g. "ints": { "NEW_LIFE_COST": "30" }. Values may be JSON
	/// strings or numbers; objects of other names are searched the same way.
	/// </summary>
	protected void recParseJSON(JsonObject node, TORVOROData mainData, string parentName = "")
	{
		// The invariant culture makes "1.5" parse the same on every device locale.
		System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
		foreach (KeyValuePair<string, JsonNode> pair in node)
		{
			if (pair.Value is JsonObject)
			{
				// The child's key becomes the parent name, so only the direct values of "ints",
				// "floats", "strings" or "arrays" are typed.
				this.recParseJSON((JsonObject)pair.Value, mainData, pair.Key);
				continue;
			}
			string value = (string)pair.Value;
			if (value == null)
			{
				continue;
			}
			if (parentName == "ints")
			{
				mainData.addInt(pair.Key, int.Parse(value, inv));
			}
			else if (parentName == "floats")
			{
				mainData.addFloat(pair.Key, float.Parse(value, inv));
			}
			else if (parentName == "strings")
			{
				mainData.addString(pair.Key, value);
			}
			else if (parentName == "arrays")
			{
				string[] items = value.Split(',');
				// One dot anywhere makes the whole array float: "1,2.5,3" gives {1, 2.5, 3} as
				// floats, while "1,2,3" gives ints.
				if (value.Contains("."))
				{
					mainData.addFArray(pair.Key, items.Select(item => float.Parse(item.Trim(), inv)).ToArray());
				}
				else
				{
					// Trim lets "1, 2" parse as well as "1,2".
					mainData.addIArray(pair.Key, items.Select(item => int.Parse(item.Trim(), inv)).ToArray());
				}
			}
		}
	}

	/// <summary>
	/// Unity pause callback: it forwards the state to IronSource.Agent, freezes time and tells the
	/// subclass; on resume it rechecks the network, and time restarts only when onGameIsActive
	/// returns true.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		IronSource.Agent.onApplicationPause(pause);
		if (pause)
		{
			Time.timeScale = 0f;
			this.onGameIsInactive(SceneManager.GetActiveScene().buildIndex);
		}
		else
		{
			TORVORO.checkInternetConnection();
			if (this.onGameIsActive(SceneManager.GetActiveScene().buildIndex))
			{
				Time.timeScale = 1f;
			}
		}
	}

	/// <summary>
	/// Returns the shared list itself, which may be null or left over from an earlier board.
	/// </summary>
	public List<UM_Score> getLeaderboards()
	{
		return leaderboardScoreList;
	}

	public void downloadLeaderboardsFor(string leaderboardName, long minHighscore)
	{
		try
		{
			// Stored before the connection check, so a refused request still changes the cut-off
			// for the next callback.
			minHighscoreToCut = minHighscore;
			if (!TORVOROConst.isInternetConnection || !isPlayerConnected())
			{
				TORVOROBaseAbstract.w("No internet connection or player is not connected");
				return;
			}
			
			this.mLeaderboardName = leaderboardName;
			UM_GameServiceManager.ActionScoresListLoaded -= new Action<UM_LeaderboardResult>(this.ActionScoresListLoaded);
			UM_GameServiceManager.ActionScoresListLoaded += new Action<UM_LeaderboardResult>(this.ActionScoresListLoaded);
			// Asks for 30 all-time public scores centred on the player; ActionScoresListLoaded
			// receives them.
			Singleton<UM_GameServiceManager>.Instance.LoadPlayerCenteredScores(leaderboardName, 30, UM_TimeSpan.ALL_TIME, UM_CollectionType.PUBLIC);
		}
		catch (Exception)
		{
		}
	}

	private void ActionScoresListLoaded(UM_LeaderboardResult result)
	{
		
		try
		{
			// An empty name means no request was made, so the result is dropped.
			if (result.IsFailed || mLeaderboardName.Length == 0)
			{
				TORVOROBaseAbstract.e("Can't load leaderboards...");
				return;
			}
			
			UM_Leaderboard leaderboard = Singleton<UM_GameServiceManager>.Instance.GetLeaderboard(mLeaderboardName);
			this.leaderboardScoreList = leaderboard.GetScoresList(UM_TimeSpan.ALL_TIME, UM_CollectionType.PUBLIC);
			
			//cutting
			if (this.leaderboardScoreList != null && this.minHighscoreToCut > 0)
			{
				List<UM_Score> cut = new List<UM_Score>();
				
				foreach (UM_Score sc in leaderboardScoreList)
				{
					// Strict: with a cut-off of 100, 101 is kept while 100 and null entries are
					// dropped.
					if (sc != null && sc.LongScore > this.minHighscoreToCut)
					{
						cut.Add(sc);
					}
				}

				this.leaderboardScoreList = cut;
			}
			
			// Score details are logged only in non-release builds.
			if (!TORVOROConst.isRelease && leaderboardScoreList != null)
			{
				for (int i = 0; i < leaderboardScoreList.Count; i++)
				{
					UM_Score score = this.leaderboardScoreList[i];
					string photoExists = "YES";
					if (score.Player.SmallPhoto == null)
					{
						photoExists = "NO";
					}
					TORVOROBaseAbstract.d(string.Concat(new object[]
					{
						"SCORE: ",
						score.Player.Name,
						"(",
						score.Player.PlayerId,
						") - ",
						score.LongScore,
						"\nPHOTO EXIST: ",
						photoExists
					}));
				}
			}
		}
		catch (Exception e)
		{
			TORVOROBaseAbstract.e("Error in downloading leaderboards...");
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// Receives the build index of the active scene when the app is paused.
	/// </summary>
	protected abstract void onGameIsInactive(int sceneID);

	/// <summary>
	/// Its return value decides whether time restarts on resume.
	/// </summary>
	protected abstract bool onGameIsActive(int sceneId);

	/// <summary>
	/// No-op by default; subclasses can show the progress texts set by checkForANewData.
	/// </summary>
	protected virtual void updateStatus(string newStatus)
	{}

	/// <summary>
	/// Shared by downloadFileFromUrl for encrypting and checkAndLoadTranslationsFromLocal for
	/// decrypting stored files.
	/// </summary>
	protected static byte[] encryptVector = new byte[]
	{
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00,
		0x00
	};

}
