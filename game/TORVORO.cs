using System;
using System.Collections;
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;

/// <summary>
/// The game's core singleton: it boots the game behind the logo, keeps the dialog cache, the UI
/// stack and the frame timers, and shows the loading panels named by the subclass hooks. Purchases
/// and game services go through Ultimate Mobile (UM_InAppPurchaseManager, UM_GameServiceManager).
/// </summary>
public abstract class TORVORO : TORVOROGameServices
{
	private static TORVORO _instance;

	private static List<KeyValuePair<int, TORVOROGuiPanelInterface>> uiStack = new List<KeyValuePair<int, TORVOROGuiPanelInterface>>();

	private static int lastUniqueID = 0;

	public string gameName = "DiggerMachine";

	public readonly object fileLockThis = new object();

	private Dictionary<string, TORVOROGuiPanelInterface> dialogs = new Dictionary<string, TORVOROGuiPanelInterface>();

	private List<TORVOROSyncThread> timers = new List<TORVOROSyncThread>();

	private bool isFirstOpen;

	private bool wasGameStarted;

	private TORVOROPopupLogoView startLogo;

	#region Static accessors

	public static TORVORO instance()
	{
		return _instance;
	}

	public static TORVOROSavableGameConfig conf()
	{
		if (_instance == null)
			return null;
		return _instance.gameConfig;
	}

	public static TORVOROData data()
	{
		if (_instance == null)
			return null;
		return _instance.dataGame;
	}

	/// <summary>
	/// Runs the connectivity probe at once, so the flag is up to date when this returns.
	/// </summary>
	public static void checkInternetConnection()
	{
		TORVORODataRequestUtils.checkInternetConnection();
	}

	#endregion

	#region Boot

	/// <summary>
	/// A second copy (a reloaded boot scene) destroys itself and leaves the first one running.
	/// </summary>
	private void Awake()
	{
		if (_instance != null && _instance != this)
		{
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
		TORVOROConst.isClosing = false;
		// Each start opens a new part of logs.log, the log the feedback form uploads.
		TORVOROFilesUtils.createNewLogFile();

		// loadConfig answers true only when it had to create the config, which makes this the
		// first start of the game.
		isFirstOpen = loadConfig();
		if (gameConfig != null)
			gameConfig.recountGameConfigTimes();

		// Translations downloaded at an earlier start win over the shipped ones.
		runInitStep("Downloaded translations", checkAndLoadTranslationsFromLocal);
		TORVOROLocalization.loadLocalization();
		if (gameConfig != null)
			loadLanguage();

		onAwake();
	}

	/// <summary>
	/// Start runs after every Awake of the scene, so the UIRoot for the logo exists by then.
	/// </summary>
	private void Start()
	{
		if (_instance != this)
			return;
		checkInternetConnection();
		showStartLogo();
	}

	private void showStartLogo()
	{
		string logoName = createLoadingStartScreenPanel();
		if (logoName != null && logoName.Length > 0)
		{
			try
			{
				GameObject logoObj = Instantiate(Resources.Load(logoName, typeof(GameObject))) as GameObject;
				if (logoObj != null)
				{
					if (UIRoot.list.Count > 0)
						logoObj.transform.SetParent(UIRoot.list[UIRoot.list.Count - 1].transform);
					logoObj.transform.localScale = new Vector3(1, 1, 1);
					startLogo = logoObj.GetComponent<TORVOROPopupLogoView>();
				}
			}
			catch (Exception ex)
			{
				TORVOROBaseAbstract.e("Can't create start logo " + logoName);
				Debug.LogException(ex);
			}
		}

		if (startLogo == null)
		{
			onStartLogoFinished(-1, TORVORODialogButtonType.DialogOK);
			return;
		}
		startLogo.onShowWithDelegate(isFirstOpen, onStartLogoFinished);
	}

	private void onStartLogoFinished(int dialogId, TORVORODialogButtonType dialogReturnType)
	{
		if (wasGameStarted)
			return;
		wasGameStarted = true;
		StartCoroutine(initAndStartGame());
	}

	/// <summary>
	/// Every step runs on the main thread, one after the other, so the start is the same on
	/// every run. A step that throws is logged and the start goes on.
	/// </summary>
	private IEnumerator initAndStartGame()
	{
		runInitStep("Init", delegate()
		{
			addIAPS();
			initIAP();
			initGameCenter();
			gameInit();
		});
		yield return null;

		runInitStep("Async init", delegate()
		{
			if (TORVOROConst.enableDataChecking && TORVOROConst.isInternetConnection)
				checkForANewData();
			asyncGameInit();
		});
		runInitStep("Load data", loadDownloadedData);
		updateStatus(string.Empty);

		if (TORVOROConst.waitingTimeInLogoAfterInit > 0)
			yield return new WaitForSecondsRealtime(TORVOROConst.waitingTimeInLogoAfterInit / 1000f);

		runInitStep("Start game", delegate()
		{
			startGame();
		});

		if (startLogo != null)
			startLogo.onDismissLogo();
		startLogo = null;
	}

	/// <summary>
	/// The game's tables downloaded by a data check, at this start or an earlier one, become its
	/// data (TORVOROConst.dataString, read by loadData into data()) before startGame copies them.
	/// </summary>
	private void loadDownloadedData()
	{
		if (!TORVOROFilesUtils.ExistSave("Digger2 - Diggers", "data/"))
			return;
		byte[] bytes = TORVOROFilesUtils.LoadFastBinary("Digger2 - Diggers", "data/");
		if (bytes == null)
			return;
		TORVOROConst.dataString = System.Text.Encoding.UTF8.GetString(AvoEx.AesEncryptor.DecryptIV(bytes, encryptVector));
		loadData();
		TORVOROBaseAbstract.i("Game data loaded from the downloaded tables");
	}

	private void runInitStep(string stepName, Action step)
	{
		try
		{
			TORVOROBaseAbstract.d("TORVORO - " + stepName);
			step();
		}
		catch (Exception ex)
		{
			TORVOROBaseAbstract.e("TORVORO - " + stepName + " failed");
			Debug.LogException(ex);
		}
	}

	private void OnApplicationQuit()
	{
		TORVOROConst.isClosing = true;
	}

	#endregion

	#region Hooks

	public virtual void onAwake()
	{
	}

	public virtual void gameInit()
	{
	}

	public virtual void asyncGameInit()
	{
	}

	public virtual void startGame()
	{
	}

	public virtual void addIAPS()
	{
	}

	public virtual void loadGame()
	{
	}

	/// <summary>
	/// The counters of the game refresh themselves; a game whose counters wait to be told overrides
	/// this.
	/// </summary>
	public virtual void refreshCounters()
	{
	}

	protected virtual string createLoadingIAPPanel()
	{
		return null;
	}

	protected virtual string createLoadingScreenPanel()
	{
		return null;
	}

	protected virtual string createLoadingStartScreenPanel()
	{
		return null;
	}

	/// <summary>
	/// Grants the bought product; withDialog tells whether the player should see a message.
	/// </summary>
	public virtual void onPurchased(string purchaseID, bool withDialog)
	{
	}

	protected override void onPurchased(string ski)
	{
		onPurchased(ski, true);
	}

	/// <summary>
	/// A restored purchase is granted again without a message.
	/// </summary>
	protected override void onRestorePurchased(string ski)
	{
		onPurchased(ski, false);
	}

	protected override void updateStatus(string newStatus)
	{
		TORVOROConst.TORVOROStatus = newStatus;
		if (newStatus != null && newStatus.Length > 0)
			TORVOROBaseAbstract.d("Status: " + newStatus);
	}

	#endregion

	#region Purchases and game services

	private DelegateOnFinishBuying purchaseDelegate;

	/// <summary>
	/// The store answers through its events: a paid purchase is granted (onPurchased), a restored
	/// one is granted again without a message.
	/// </summary>
	public override void initIAP()
	{
		UM_InAppPurchaseManager.OnPurchaseFinished -= onStorePurchaseFinished;
		UM_InAppPurchaseManager.OnPurchaseFinished += onStorePurchaseFinished;
		UM_InAppPurchaseManager.OnRestoreFinished -= onStoreRestoreFinished;
		UM_InAppPurchaseManager.OnRestoreFinished += onStoreRestoreFinished;
	}

	/// <summary>
	/// The player signs in from the game-services button; each sign-in reaches onConnected.
	/// </summary>
	public override void initGameCenter()
	{
		UM_GameServiceManager.OnPlayerConnected -= onPlayerConnected;
		UM_GameServiceManager.OnPlayerConnected += onPlayerConnected;
	}

	protected override void onRemoveDelegates()
	{
		UM_InAppPurchaseManager.OnPurchaseFinished -= onStorePurchaseFinished;
		UM_InAppPurchaseManager.OnRestoreFinished -= onStoreRestoreFinished;
		UM_GameServiceManager.OnPlayerConnected -= onPlayerConnected;
	}

	private void onPlayerConnected()
	{
		onConnected();
	}

	/// <summary>
	/// fDel hears whether the store was paid, after a paid product was granted.
	/// </summary>
	public override void onPurchaseItem(string ski, DelegateOnFinishBuying fDel)
	{
		purchaseDelegate = fDel;
		Singleton<UM_InAppPurchaseManager>.Instance.Purchase(ski);
	}

	private void onStorePurchaseFinished(UM_PurchaseResult result)
	{
		if (result.isSuccess)
			onPurchased(result.ProductId);
		DelegateOnFinishBuying del = purchaseDelegate;
		purchaseDelegate = null;
		if (del != null)
			del(result.isSuccess);
	}

	public override void restorePurchase()
	{
		Singleton<UM_InAppPurchaseManager>.Instance.Restore();
	}

	private void onStoreRestoreFinished(UM_RestoreResult result)
	{
		foreach (string ski in result.ProductIds)
			onRestorePurchased(ski);
	}

	public override bool isProductBought(string fullVersionId)
	{
		return Singleton<UM_InAppPurchaseManager>.Instance.IsProductPurchased(fullVersionId);
	}

	/// <summary>
	/// The store grants a paid purchase itself; an unpaid one is told to the player.
	/// </summary>
	public void onBuyFullVersion(string ski)
	{
		startLoadingIAP();
		onPurchaseItem(ski, delegate(bool success)
		{
			stopLoadingIAP();
			if (!success)
				DialogUtils.showOKDialog(Localization.Get("dialog_purchase_failed"), Localization.Get("dialog_title_info"), null);
		});
	}

	public virtual bool isFullVersionBought(string ski)
	{
		return isProductBought(ski);
	}

	public override bool isPlayerConnected()
	{
		return Singleton<UM_GameServiceManager>.Instance.IsConnected;
	}

	public override string getUsername()
	{
		if (!isPlayerConnected() || Singleton<UM_GameServiceManager>.Instance.Player == null)
			return string.Empty;
		return Singleton<UM_GameServiceManager>.Instance.Player.Name;
	}

	public UM_ConnectionState getConnectionState()
	{
		return Singleton<UM_GameServiceManager>.Instance.ConnectionSate;
	}

	public override void showLeaderboards()
	{
		Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardsUI();
	}

	public override void showAchievements()
	{
		Singleton<UM_GameServiceManager>.Instance.ShowAchievementsUI();
	}

	/// <summary>
	/// The service keeps the better of the player's scores; finishDelegate gets the submitted one.
	/// </summary>
	public override void submitScoreFor(string leaderboard, long newScore, DelegateOnFinishAction finishDelegate)
	{
		Singleton<UM_GameServiceManager>.Instance.SubmitScore(leaderboard, newScore);
		if (finishDelegate != null)
			finishDelegate(newScore);
	}

	public void submitScoreFor(string leaderboard, long newScore)
	{
		submitScoreFor(leaderboard, newScore, null);
	}

	/// <summary>
	/// The player's own entry in the loaded all-time scores of that leaderboard, or null.
	/// </summary>
	public UM_Score getLeaderboardScoreFor(string leaderboardId)
	{
		if (!isPlayerConnected())
			return null;
		UM_Player player = Singleton<UM_GameServiceManager>.Instance.Player;
		UM_Leaderboard leaderboard = Singleton<UM_GameServiceManager>.Instance.GetLeaderboard(leaderboardId);
		if (player == null || leaderboard == null)
			return null;
		List<UM_Score> scores = leaderboard.GetScoresList(UM_TimeSpan.ALL_TIME, UM_CollectionType.PUBLIC);
		if (scores == null)
			return null;
		foreach (UM_Score score in scores)
		{
			if (score != null && score.Player != null && score.Player.PlayerId == player.PlayerId)
				return score;
		}
		return null;
	}

	#endregion

	#region Loading panels

	public void startLoadingScreen()
	{
		showPanel(createLoadingScreenPanel());
	}

	public void stopLoadingScreen()
	{
		hidePanel(createLoadingScreenPanel());
	}

	public void startLoadingIAP()
	{
		showPanel(createLoadingIAPPanel());
	}

	public void stopLoadingIAP()
	{
		hidePanel(createLoadingIAPPanel());
	}

	/// <summary>
	/// Covers the screen while an ad opens; nothing reports the ad's start, so it hides itself
	/// after one second of real time.
	/// </summary>
	public void startLoadingADS()
	{
		if (!showPanel(createLoadingIAPPanel()))
			return;
		StartCoroutine(hideLoadingADS());
	}

	private IEnumerator hideLoadingADS()
	{
		yield return new WaitForSecondsRealtime(1f);
		stopLoadingIAP();
	}

	private bool showPanel(string panelName)
	{
		if (panelName == null || panelName.Length == 0)
			return false;
		try
		{
			TORVOROGuiPanelInterface panel = TORVORODialog.CreateViewAsDialog<TORVOROGuiPanelInterface>(panelName);
			if (panel == null)
				return false;
			panel.onShow();
			return true;
		}
		catch (Exception ex)
		{
			TORVOROBaseAbstract.e("Can't show panel " + panelName);
			Debug.LogException(ex);
		}
		return false;
	}

	private void hidePanel(string panelName)
	{
		if (panelName == null || panelName.Length == 0)
			return;
		TORVOROGuiPanelInterface panel = getDialogIfExist<TORVOROGuiPanelInterface>(panelName);
		if (panel != null)
			panel.onHide();
	}

	#endregion

	#region Dialog cache

	/// <summary>
	/// A cached dialog that was destroyed (with its scene) is dropped and counts as missing.
	/// </summary>
	public T getDialogIfExist<T>(string pathToPrefab) where T : TORVOROGuiPanelInterface
	{
		TORVOROGuiPanelInterface dialog;
		if (!dialogs.TryGetValue(pathToPrefab, out dialog))
			return null;
		if (dialog == null)
		{
			dialogs.Remove(pathToPrefab);
			return null;
		}
		return dialog as T;
	}

	public void addDialog<T>(string pathToPrefab, T dialog) where T : TORVOROGuiPanelInterface
	{
		dialogs[pathToPrefab] = dialog;
	}

	#endregion

	#region UI stack

	/// <summary>
	/// The panel goes on top; a panel already on the stack is moved up instead of added twice.
	/// </summary>
	public static void pushUI(int uiID, TORVOROGuiPanelInterface panel)
	{
		uiStack.RemoveAll(entry => entry.Key == uiID);
		uiStack.Add(new KeyValuePair<int, TORVOROGuiPanelInterface>(uiID, panel));
	}

	public static void popUI(int uiID)
	{
		uiStack.RemoveAll(entry => entry.Key == uiID);
	}

	/// <summary>
	/// The id of the topmost panel still alive, or -1 when no panel is shown.
	/// </summary>
	public static int getActiveUIID()
	{
		while (uiStack.Count > 0 && uiStack[uiStack.Count - 1].Value == null)
			uiStack.RemoveAt(uiStack.Count - 1);
		if (uiStack.Count == 0)
			return -1;
		return uiStack[uiStack.Count - 1].Key;
	}

	public static int generateUniqueID()
	{
		lastUniqueID++;
		return lastUniqueID;
	}

	#endregion

	#region Timers

	public void addTimer(TORVOROSyncThread timer)
	{
		if (timer != null && !timers.Contains(timer))
			timers.Add(timer);
	}

	public void removeTimer(TORVOROSyncThread timer)
	{
		timers.Remove(timer);
	}

	/// <summary>
	/// Each timer is ticked once a frame and dropped when it has fired or was stopped.
	/// </summary>
	private void Update()
	{
		if (timers.Count == 0)
			return;
		foreach (TORVOROSyncThread timer in new List<TORVOROSyncThread>(timers))
		{
			if (timer.updateTimer())
				timers.Remove(timer);
		}
	}

	#endregion
}
