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


public class TORVOROTask
{

	//the type of the task (change currency, unlock, achieve...)
	public TASK_TYPE taskType;

	//reward
	public byte taskReward;	//0:achieve-point 1:currency
	public byte taskRewardLevel; //0:random 1:total-currency*x 2:level

	//task properties
	public TASK_STATUS taskStatus;	//was this task already done
	public TASK_TIMING taskWhen;	//is this task available all time or every monday etc...
	public byte taskWhatNeed;		//what do we have to get 0:kills 1:trap-kills 2:currency 3:all-clockmans 4:all-diggers etc.
	public short taskHowMuch;		//how much do we have to get( or LEVEL to unlock) (ex. 25 000 currency to collect)
	public int taskID = -1;			//ID from ArrayList

	//available
	public TORVOROTask()
	{
	}

	public bool checkAvability()
	{
		if (taskStatus == TASK_STATUS.TASK_FINISHED)
		{
			//It's finished und used
			return false;
		}

		if (taskWhen == TASK_TIMING.TASK_ALWAYS)
		{
			taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
			return true;
		}
		else if (taskWhen >= TASK_TIMING.TASK_MONDAY && taskWhen <= TASK_TIMING.TASK_SUNDAY)
		{
			System.DayOfWeek day = DateTime.Now.DayOfWeek;
			if (day == DayOfWeek.Monday && taskWhen == TASK_TIMING.TASK_MONDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Tuesday && taskWhen == TASK_TIMING.TASK_TUESDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Wednesday && taskWhen == TASK_TIMING.TASK_WEDNESDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Thursday && taskWhen == TASK_TIMING.TASK_THIRSDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Friday && taskWhen == TASK_TIMING.TASK_FRIDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Saturday && taskWhen == TASK_TIMING.TASK_SATURDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else if (day == DayOfWeek.Sunday && taskWhen == TASK_TIMING.TASK_SUNDAY)
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else
			{
				taskStatus = TASK_STATUS.TASK_UNAVAILABLE;
				return false;
			}
		}
		else if (taskWhen >= TASK_TIMING.TASK_MONTH_1 && taskWhen <= TASK_TIMING.TASK_MONTH_12)
		{
			int monthNow = DateTime.Now.Month;
			if (monthNow == ((byte)taskWhen - (byte)TASK_TIMING.TASK_MONTH_1 + 1))
			{
				taskStatus = TASK_STATUS.TASK_IN_PROGRESS;
				return true;
			}
			else
			{
				taskStatus = TASK_STATUS.TASK_UNAVAILABLE;
				return false;
			}
		}
		return false;
	}

	public bool isAvailable()
	{
		if (taskStatus == TASK_STATUS.TASK_IN_PROGRESS)
		{
			return true;
		}

		return false;
	}

	public string toSave()
	{
		string save = string.Empty;
		save += (string.Empty + ((byte)taskType) + "|");
		save += (string.Empty + taskReward + "|");
		save += (string.Empty + taskRewardLevel + "|");
		save += (string.Empty + ((byte)taskStatus) + "|");
		save += (string.Empty + ((byte)taskWhen) + "|");
		save += (string.Empty + taskWhatNeed + "|");
		save += (string.Empty + taskHowMuch);
		return save;
	}

	public void fromSave(string task)
	{
		string[] fields = task.Split(new char[]
		{
			'|'
		});
		taskType = (TASK_TYPE)byte.Parse(fields[0]);
		taskReward = byte.Parse(fields[1]);
		taskRewardLevel = byte.Parse(fields[2]);
		taskStatus = (TASK_STATUS)byte.Parse(fields[3]);
		taskWhen = (TASK_TIMING)byte.Parse(fields[4]);
		taskWhatNeed = byte.Parse(fields[5]);
		taskHowMuch = short.Parse(fields[6]);
	}
}

public class TORVOROTaskSystemController
{

	private ArrayList taskList = new ArrayList();
	public TORVOROTaskCheckerInterface checkingInterfaceDel = null;
	private static TORVOROTaskSystemController instance = null;


	public TORVOROTaskSystemController()
	{
	}

	public void addTask(TORVOROTask newTask)
	{
		//add task for use or save it
		if (taskList == null)
		{
			taskList = new ArrayList();
		}

		newTask.taskID = taskList.Count;
		taskList.Add(newTask);
	}

	public void loadTasks(string[] strList)
	{
		int i = 0;
		while (i < strList.Length)
		{
			TORVOROTask newTask = new TORVOROTask();
			newTask.fromSave(strList[i]);
			addTask(newTask);
			i++;
		}
		startAvabilityChecking();
	}

	public string[] saveTasks()
	{
		string[] saves = new string[taskList.Count];
		for (int i = 0; i < taskList.Count; i++)
		{
			TORVOROTask task = (TORVOROTask)taskList[i];
			saves[i] = task.toSave();
		}
		return saves;
	}

	private void startAvabilityChecking()
	{
		for (int i = 0; i < taskList.Count; i++)
		{
			TORVOROTask task = (TORVOROTask)taskList[i];
			task.checkAvability();
		}
	}

	public void checkAllTasks()
	{
		for (int i = 0; i < taskList.Count; i++)
		{
			canWeFinishTask(i);
		}
	}

	public bool canWeFinishTask(int taskID)
	{
		TORVOROTask task = (TORVOROTask)taskList[taskID];

		//don't check if task is unavailable
		if (!task.isAvailable())
		{
			return false;
		}

		if (checkingInterfaceDel == null)
		{
			TORVOROBaseAbstract.e("There is no interface :checkingInterfaceDel: for checking missions...");
			return false;
		}

		//return on the basics
		if (task.taskType == TASK_TYPE.TASK_COLLECT_ACHIEVE)
		{
			return checkingInterfaceDel.checkTaskForCollectAndAchieve(task, task.taskWhatNeed, task.taskHowMuch);
		}
		else if (task.taskType == TASK_TYPE.TASK_UNLOCK)
		{
			return checkingInterfaceDel.checkTaskForUnlock(task, task.taskWhatNeed);
		}
		return false;
	}

	public ArrayList getAvailableTasksFor(int type)
	{
		if (checkingInterfaceDel == null)
		{
			TORVOROBaseAbstract.e("There is no interface :checkingInterfaceDel: for checking missions...");
			//return everythink for less errors in game
			return taskList;
		}
		return checkingInterfaceDel.getTaskListFor(taskList, type);
	}

	public static TORVOROTaskSystemController get()
	{
		if (TORVOROTaskSystemController.instance == null)
		{
			TORVOROTaskSystemController.instance = new TORVOROTaskSystemController();
		}
		return TORVOROTaskSystemController.instance;
	}
}

public abstract class TORVOROBaseAbstract : MonoBehaviour
{

	protected static bool IAPConnected = false;

	protected bool wasDelegateAdded;

	protected static bool leaderBoardsAreLoaded;

	protected static bool achievementsAreLoaded;

	protected TORVOROBaseAbstract()
	{
	}

	protected virtual void onConnected()
	{
	}

	protected virtual void onAddDelegates()
	{
	}

	protected virtual void onRemoveDelegates()
	{
	}

	public static void d(string logText)
	{
		if (TORVOROConst.isRelease)
		{
			return;
		}
		BelteRex.LogController.logd(logText);
	}

	public static void fd(string logText, string filter = "!@#")
	{
		if (TORVOROConst.isRelease)
		{
			return;
		}
		BelteRex.LogController.logd(filter + "> " + logText);
	}

	public static void i(string logText)
	{
		BelteRex.LogController.logi(logText);
	}

	public static void e(string logText)
	{
		BelteRex.LogController.loge(logText);
	}

	public static void w(string logText)
	{
		BelteRex.LogController.logw(logText);
	}

	public static void exc(Exception e, string excText = null)
	{
		BelteRex.LogController.logexc(e, excText);
	}

	private void OnEnable()
	{
		this.onAddDelegates();
	}

	private void OnDisable()
	{
		this.onRemoveDelegates();
	}

	public virtual string getUsername()
	{
		return string.Empty;
	}

	public virtual void initGameCenter()
	{
	}

	public virtual void initIAP()
	{
	}

	public virtual void showLeaderboards()
	{
	}

	public virtual void showAchievements()
	{
	}

	public virtual void unlockAchievementsFor(string achievementID)
	{
	}

	public virtual void submitScoreFor(string leaderboard, long newScore, DelegateOnFinishAction finishDelegate)
	{
	}

	public virtual void onPurchaseItem(string ski, DelegateOnFinishBuying fDel)
	{
	}

	public virtual bool isProductBought(string fullVersionId)
	{
		return false;
	}

	public virtual bool isPlayerConnected()
	{
		return false;
	}

	public virtual void restorePurchase()
	{
	}

	public virtual string getProductPriceFor(string ski)
	{
		return string.Empty;
	}

	protected abstract void onPurchased(string ski);

	protected abstract void onRestorePurchased(string ski);

}

public abstract class TORVOROGameServices : TORVOROMobileServices
{

	public Texture2D texForSave = null;

	public string gameSaveName = "Save-Only-Android";

	protected TORVOROData dataGame = new TORVOROData();

	protected TORVOROSavableGameConfig gameConfig;

	private string mLeaderboardName = string.Empty;
	private List<UM_Score> leaderboardScoreList;

	private long minHighscoreToCut = 0L;

	protected TORVOROGameServices()
	{
	}

	public override void loadOnlineGameState()
	{
		
		TORVOROBaseAbstract.i("loadOnlineGameState - Net: " + TORVOROConst.isInternetConnection + " IsClosing: " + TORVOROConst.isClosing + " PlayerConnected: " + this.isPlayerConnected() + " WasConnected: " + TORVOROConst.wasConnectedToServices);
		
		if (!TORVOROConst.isInternetConnection || TORVOROConst.isClosing || !this.isPlayerConnected())
		{
			
			TORVOROBaseAbstract.e("Can't load online game state...");
			TORVOROConst.isLoadingSaves = false;
			this.callLoadDelegate(false);
			return;
		}
		TORVOROConst.isLoadingSaves = true;


		if (this.gameConfig != null)
		{
			TORVOROBaseAbstract.i("(" + this.gameConfig.saveSync + ")Checking online game save - please wait...");
		}
		try
		{
			GooglePlaySavedGamesManager.ActionGameSaveResult -= new Action<GP_SpanshotLoadResult>(this.ActionGameSaveResult);
			GooglePlaySavedGamesManager.ActionNewGameSaveRequest -= new Action(this.saveOnlineGameState);
			GooglePlaySavedGamesManager.ActionGameSaveLoaded -= new Action<GP_SpanshotLoadResult>(this.ActionGameSaveLoaded);
			GooglePlaySavedGamesManager.ActionGameSaveResult += new Action<GP_SpanshotLoadResult>(this.ActionGameSaveResult);
			GooglePlaySavedGamesManager.ActionNewGameSaveRequest += new Action(this.saveOnlineGameState);
			GooglePlaySavedGamesManager.ActionGameSaveLoaded += new Action<GP_SpanshotLoadResult>(this.ActionGameSaveLoaded);

			GooglePlaySavedGamesManager.ActionConflict -= ActionConflict;
			GooglePlaySavedGamesManager.ActionConflict += ActionConflict;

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
		
		if (!TORVOROConst.isInternetConnection || TORVOROConst.isClosing || !this.isPlayerConnected())
		{
			TORVOROBaseAbstract.e("Can't save online game state");
			TORVOROConst.isLoadingSaves = false;
			return;
		}
		try
		{
			byte[] newOnlineSaveArray = this.getNewOnlineSaveArray();
			TORVOROBaseAbstract.i("(" + this.gameConfig.saveSync + ")Saving data... please wait (" + newOnlineSaveArray + ")");
			string description = "(v" + this.gameConfig.saveSync + ")Modified data at: " + DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");
			Singleton<GooglePlaySavedGamesManager>.Instance.CreateNewSnapshot(this.gameSaveName, description, this.texForSave, newOnlineSaveArray, this.gameConfig.saveSync);
		}
		catch
		{
			TORVOROBaseAbstract.w("exception in saveOnlineGameState");
		}
	}

	protected virtual byte[] getNewOnlineSaveArray()
	{
		return this.getOnlineSave();
	}

	private void ActionAvailableGameSavesLoaded(GooglePlayResult res)
	{
		TORVOROBaseAbstract.i("ActionAvailableGameSavesLoaded - " + res);
		
		if (res == null || res.IsFailed)
		{
			//loaded fail
			TORVOROBaseAbstract.w("Can't load saves or doesn't exist");
			return;
		}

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

	private void ActionConflict(GP_SnapshotConflict result)
	{
		TORVOROBaseAbstract.e("Conflict Detected: ");

		//get snapshot we are currently working on
        GP_Snapshot mySnapshot = result.Snapshot;
        
        //get server provided snapshot that contains server version of the data
        GP_Snapshot serverSnapshot = result.ConflictingSnapshot;

		GP_Snapshot goodOne = mySnapshot;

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


		GooglePlaySavedGamesManager.ActionGameSaveLoaded -= new Action<GP_SpanshotLoadResult>(this.ActionGameSaveLoaded);
		
		
		TORVOROBaseAbstract.i("ActionGameSaveLoaded: " + result.Message);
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
					this.gameConfig.userID = SystemInfo.deviceUniqueIdentifier;
					TORVOROFilesUtils.Save<TORVOROSavableGameConfig>(this.gameConfig, "gameConfigSave", string.Empty);
					return result;
				}
			}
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
			byte[] bytes = BelteRexV2.readAllBytes(binaryReader);
			bytes = AesEncryptor.EncryptIV(bytes, encryptVector);
			TORVOROFilesUtils.SaveFastBinary(saveFileAs, bytes, "data/");
		}
	}

	public void checkForANewData()
	{
		try
		{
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
			if (status == null || status == "OK")
			{
				return;
			}
			if (status == "data&localization")
			{
				this.updateStatus("Downloading new data...");
				this.downloadFileFromUrl("http://api.game-services.example/GAME_DATA/data/" + TORVORO.instance().gameName + "/" +"Digger2 - Diggers.txt", "Digger2 - Diggers");
				this.downloadFileFromUrl("http://api.game-services.example/GAME_DATA/data/" + TORVORO.instance().gameName + "/" +"Digger2 - World0.txt", "Digger2 - World0");
				this.gameConfig.apiSaveVersion++;
				//localizations
				this.updateStatus("Downloading new translations...");
				this.downloadFileFromUrl("http://api.game-services.example/GAME_DATA/data/"+ TORVORO.instance().gameName + "/" + "Localization - Localization.txt", "Localization - Localization");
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
			return;
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
			return;
		}
	}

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
			if (ex != null)
			{
				TORVOROBaseAbstract.e(string.Empty + ex.Message);
			}
		}
	}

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
		System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
		foreach (KeyValuePair<string, JsonNode> pair in node)
		{
			if (pair.Value is JsonObject)
			{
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
				if (value.Contains("."))
				{
					mainData.addFArray(pair.Key, items.Select(item => float.Parse(item.Trim(), inv)).ToArray());
				}
				else
				{
					mainData.addIArray(pair.Key, items.Select(item => int.Parse(item.Trim(), inv)).ToArray());
				}
			}
		}
	}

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

	public List<UM_Score> getLeaderboards()
	{
		return leaderboardScoreList;
	}

	public void downloadLeaderboardsFor(string leaderboardName, long minHighscore)
	{
		try
		{
			minHighscoreToCut = minHighscore;
			if (!TORVOROConst.isInternetConnection || !isPlayerConnected())
			{
				TORVOROBaseAbstract.w("No internet connection or player is not connected");
				return;
			}
			
			this.mLeaderboardName = leaderboardName;
			UM_GameServiceManager.ActionScoresListLoaded -= new Action<UM_LeaderboardResult>(this.ActionScoresListLoaded);
			UM_GameServiceManager.ActionScoresListLoaded += new Action<UM_LeaderboardResult>(this.ActionScoresListLoaded);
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
					if (sc != null && sc.LongScore > this.minHighscoreToCut)
					{
						cut.Add(sc);
					}
				}

				this.leaderboardScoreList = cut;
			}
			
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

	protected abstract void onGameIsInactive(int sceneID);

	protected abstract bool onGameIsActive(int sceneId);

	protected virtual void updateStatus(string newStatus)
	{}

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
