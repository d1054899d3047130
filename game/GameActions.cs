using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-game HUD: money, diamonds and the life, fuel and boss bars, the console of action
/// texts, the compass to the nearest base, and the buttons for pause, map, user panel, backpack
/// shop and the teleport list.
/// </summary>
public class GameActions : TORVOROGuiPanelInterface
{
	public GameObject btnBackpack;
	public TORVOROButton btnPause;
	public TORVOROButton btnMap;
	public TORVOROButton btnUser;
	public TORVOROButton btnStack;

	public UILabel tvMoney;
	public UILabel tvDiamonds;
	public UIProgressBar lifeBar;
	public UIProgressBar fuelBar;
	public UIProgressBar bossBar;

	/// <summary>
	/// The console lines; each plays one action text at a time.
	/// </summary>
	public UILabel[] consoleLabels;

	public GameObject compas;
	public UILabel tvCompasDistance;

	public GameObject teleportPanel;
	public UIGrid teleportGrid;
	public TORVOROButton btnCloseTeleport;

	/// <summary>
	/// The three quick slots, btnAction0 to btnAction2.
	/// </summary>
	public GameActionMenuScript actionMenu;

	/// <summary>
	/// How long one action text stays on a console line, in real seconds.
	/// </summary>
	public float consoleTextTime = 1.5f;

	private ConsoleTextScript[] consoleTexts;
	private float[] consoleTimers;
	private Queue<ActionText> waitingTexts = new Queue<ActionText>();
	private List<ButtonTeleportToBaseScript> teleportButtons;
	private bool compasEnabled = true;
	private int claimableMissions = -1;
	private float missionCheckTimer;

	public static GameActions create()
	{
		return TORVOROGuiPanelInterface.create<GameActions>("NEWUI/GameActions", "GameActions");
	}

	public override void onAwake(TORVOROData data)
	{
		if (Game.get() != null)
			Game.get().defaultGUI = this;

		UIEventListener.Get(btnBackpack).onClick = delegate (GameObject go) { onClickBackpack(); };
		btnPause.addOnClickDelegate(this, "onClickPause");
		btnMap.addOnClickDelegate(this, "onClickMap");
		btnUser.addOnClickDelegate(this, "onClickUser");
		btnStack.addOnClickDelegate(this, "onClickStack");
		btnCloseTeleport.addOnClickDelegate(this, "onClickCloseTeleport");

		// The counters and bars are driven by their own scripts, added here where the view lacks
		// them; a change floats up from the counter when its label has a MovingUpLableScript.
		MoneyCounterScript money = tvMoney.GetComponent<MoneyCounterScript>();
		if (money == null)
		{
			money = tvMoney.gameObject.AddComponent<MoneyCounterScript>();
			money.tvCounter = tvMoney;
			money.tvScript = tvMoney.GetComponent<MovingUpLableScript>();
		}
		CoinsCounterScript coins = tvDiamonds.GetComponent<CoinsCounterScript>();
		if (coins == null)
		{
			coins = tvDiamonds.gameObject.AddComponent<CoinsCounterScript>();
			coins.tvCounter = tvDiamonds;
			coins.tvScript = tvDiamonds.GetComponent<MovingUpLableScript>();
		}
		attachBar(lifeBar, ProgressType.Life);
		attachBar(fuelBar, ProgressType.Fuel);
		attachBar(bossBar, ProgressType.Boss);

		consoleTexts = new ConsoleTextScript[consoleLabels.Length];
		consoleTimers = new float[consoleLabels.Length];
		for (int i = 0; i < consoleLabels.Length; i++)
		{
			ConsoleTextScript line = consoleLabels[i].GetComponent<ConsoleTextScript>();
			if (line == null)
			{
				if (consoleLabels[i].GetComponent<Animator>() == null)
					consoleLabels[i].gameObject.AddComponent<Animator>();
				line = consoleLabels[i].gameObject.AddComponent<ConsoleTextScript>();
			}
			consoleTexts[i] = line;
		}

		showTeleportList(false);
		createActionSlots();
	}

	private void createActionSlots()
	{
		actionMenu.actionButtons = new ActionButtonScript[Config.BUTTON_ACTIONS_COUNT];
		for (int i = 0; i < actionMenu.actionButtons.Length; i++)
		{
			GameObject item = Instantiate(Resources.Load("NEWUI/GameActionSlot", typeof(GameObject))) as GameObject;
			item.name = "btnAction" + i;
			item.transform.SetParent(actionMenu.transform);
			item.transform.localScale = Vector3.one;
			GameActionSlotScript slot = item.GetComponent<GameActionSlotScript>();
			slot.slot = i;
			EventDelegate.Set(item.GetComponent<UIButton>().onClick, new EventDelegate(this, "onClickAction" + i));
			actionMenu.actionButtons[i] = slot;
		}
	}

	public void onClickAction0()
	{
		actionMenu.onGoAction(0);
	}

	public void onClickAction1()
	{
		actionMenu.onGoAction(1);
	}

	public void onClickAction2()
	{
		actionMenu.onGoAction(2);
	}

	private void attachBar(UIProgressBar bar, ProgressType type)
	{
		if (bar == null || bar.GetComponent<ProgressLifeScript>() != null)
			return;
		ProgressLifeScript script = bar.gameObject.AddComponent<ProgressLifeScript>();
		script.progressType = type;
	}

	public override void onShowUpdate()
	{
		bossBar.gameObject.SetActive(Game.isBossMode);
		updateBtnStackVisibility(true);
		compasEnabled = true;
	}

	private void Update()
	{
		if (!wasAlreadyCreated)
			return;
		updateConsole();
		updateCompas();
		updateMissions();
		if (bossBar.gameObject.activeSelf != Game.isBossMode)
			bossBar.gameObject.SetActive(Game.isBossMode);
	}

	/// <summary>
	/// Once a second of play: when more missions can be claimed than before
	/// (MissionsButtonScript.canCloseTask), the "new missions" popup slides in; a tap on it opens
	/// the missions tab. The first check only counts.
	/// </summary>
	private void updateMissions()
	{
		missionCheckTimer -= Time.deltaTime;
		if (missionCheckTimer > 0f || Time.deltaTime <= 0f)
			return;
		missionCheckTimer = 1f;
		int count = 0;
		for (int id = 0; id <= (int)MissionType.mission_tresure_5; id++)
		{
			if (MissionsButtonScript.canCloseTask((MissionType)id))
				count++;
		}
		AchievementPanelScript popup = GameController.get() == null ? null : GameController.get().achevementDialog;
		if (count > claimableMissions && claimableMissions >= 0 && popup != null)
		{
			if (popup.isVisible())
				return;
			popup.showPanelAs(PanelType.PANEL_MISSION);
		}
		claimableMissions = count;
	}

	#region Console

	/// <summary>
	/// Queues a text for the console. With showNow it takes a line at once, cutting off the oldest
	/// text if every line is busy.
	/// </summary>
	public void showActionAs(string text, ActionTextType textType, bool showNow = false)
	{
		ActionText action = new ActionText();
		action.text = text;
		action.textType = textType;
		if (!showNow || consoleTexts == null)
		{
			waitingTexts.Enqueue(action);
			return;
		}
		int line = freeConsoleLine();
		if (line < 0)
			line = oldestConsoleLine();
		startConsoleLine(line, action);
	}

	public void clearConsole()
	{
		waitingTexts.Clear();
		if (consoleTexts == null)
			return;
		for (int i = 0; i < consoleTexts.Length; i++)
		{
			consoleTexts[i].stopAnimationsWorking();
			consoleTimers[i] = 0f;
		}
	}

	private void updateConsole()
	{
		if (consoleTexts == null)
			return;
		for (int i = 0; i < consoleTexts.Length; i++)
		{
			if (!consoleTexts[i].isWorking)
				continue;
			consoleTimers[i] -= Time.unscaledDeltaTime;
			if (consoleTimers[i] <= 0f)
				consoleTexts[i].stopAnimationsWorking();
		}
		while (waitingTexts.Count > 0)
		{
			int line = freeConsoleLine();
			if (line < 0)
				return;
			startConsoleLine(line, waitingTexts.Dequeue());
		}
	}

	private void startConsoleLine(int line, ActionText action)
	{
		if (line < 0)
			return;
		Color color = Color.white;
		if (Config.ACTION_TEXT_COLORS != null && (int)action.textType < Config.ACTION_TEXT_COLORS.Length)
			color = Config.ACTION_TEXT_COLORS[(int)action.textType];
		consoleTexts[line].start(action.text, color);
		consoleTimers[line] = consoleTextTime;
	}

	private int freeConsoleLine()
	{
		for (int i = 0; i < consoleTexts.Length; i++)
		{
			if (!consoleTexts[i].isWorking)
				return i;
		}
		return -1;
	}

	private int oldestConsoleLine()
	{
		int oldest = -1;
		for (int i = 0; i < consoleTexts.Length; i++)
		{
			if (oldest < 0 || consoleTimers[i] < consoleTimers[oldest])
				oldest = i;
		}
		return oldest;
	}

	#endregion

	#region Compass and teleport

	/// <summary>
	/// Points to the nearest base still to build, or to the nearest built one when all are built;
	/// it hides itself when the digger stands at the base.
	/// </summary>
	private void updateCompas()
	{
		if (!compasEnabled || GameController.get() == null || InGameController.getPlayer() == null || !InGameController.getPlayer().isReadyToPlay())
			return;
		Vector2 target = GameController.get().getNearestBaseToBuild(tvCompasDistance);
		if (target.x >= 9999999f)
			target = GameController.get().getNearestBuildedBase(tvCompasDistance);
		bool show = target.x < 9999998f;
		if (compas.activeSelf != show)
			compas.SetActive(show);
		if (!show)
			return;
		Vector2 from = InGameController.getPlayer().transform.position;
		float angle = Mathf.Atan2(target.y - from.y, target.x - from.x) * Mathf.Rad2Deg;
		compas.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
	}

	public void disableCompas()
	{
		compasEnabled = false;
		compas.SetActive(false);
	}

	public void updateBtnStackVisibility(bool isVisible)
	{
		btnStack.gameObject.SetActive(isVisible);
		if (!isVisible)
			showTeleportList(false);
	}

	/// <summary>
	/// Shows the teleport list: the two surface bases (ids -2 and -1) and every base site (0 and
	/// up); ButtonTeleportToBaseScript shows which of them are built.
	/// </summary>
	public void onShowTeleportScript()
	{
		if (teleportButtons == null)
		{
			teleportButtons = new List<ButtonTeleportToBaseScript>();
			int count = 2 + Game.game().activeBaseBuilded.Length;
			for (int i = 0; i < count; i++)
			{
				GameObject item = Instantiate(Resources.Load("NEWUI/TeleportBaseButton", typeof(GameObject))) as GameObject;
				if (item == null)
					return;
				item.transform.SetParent(teleportGrid.transform);
				item.transform.localScale = Vector3.one;
				item.name = i == 0 ? "btnTeleportLeftSite" : (i == 1 ? "btnTeleportRightSite" : "btnTeleportBase" + (i - 2));
				ButtonTeleportToBaseScript teleport = item.GetComponent<ButtonTeleportToBaseScript>();
				EventDelegate.Add(item.GetComponent<UIButton>().onClick, new EventDelegate(teleport, "onClickedTeleport"));
				teleportButtons.Add(teleport);
			}
		}
		for (int i = 0; i < teleportButtons.Count; i++)
		{
			teleportButtons[i].initAs(i - 2, this);
		}
		teleportGrid.Reposition();
		showTeleportList(true);
	}

	private void showTeleportList(bool isVisible)
	{
		teleportPanel.SetActive(isVisible);
		teleportGrid.gameObject.SetActive(isVisible);
	}

	/// <summary>
	/// A teleport button reports -1 once the digger has been moved; the list then closes.
	/// </summary>
	public override void onNotifyFromButton(int btnID, int actionID)
	{
		if (actionID == -1)
			showTeleportList(false);
	}

	#endregion

	#region Buttons

	public void onClickBackpack()
	{
		GameController.get().pauseGame();
		PanelMyShoopsActions.create().onShow().openTab(0).setDelegate(delegate (int dialogId, TORVORODialogButtonType dialogReturnType)
		{
			GameController.get().resumeGame();
		});
	}

	public void onClickPause()
	{
		GameController.get().needToPauseGame();
	}

	public void onClickMap()
	{
		GameController.get().pauseGame();
		GameController.getMapUI().onShow();
	}

	public void onClickUser()
	{
		GameController.get().pauseGame();
		UserPanelActions.create().onShow().setDelegate(delegate (int dialogId, TORVORODialogButtonType dialogReturnType)
		{
			GameController.get().resumeGame();
		});
	}

	public void onClickStack()
	{
		if (teleportPanel.activeSelf)
		{
			showTeleportList(false);
			return;
		}
		GameController.get().onStackUserClicked();
	}

	public void onClickCloseTeleport()
	{
		showTeleportList(false);
	}

	#endregion
}
