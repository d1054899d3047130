using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene 1, the menu.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// MainMenuController with its panels, and MainMenuSC beside it. The two share one start panel
	/// (StartActions, MainMenuController's mainMenu), one rate dialog and one save-slot panel: the
	/// scene's are the ones their create() returns. The start panel has StartActions' own buttons and
	/// buttons for MainMenuController's handlers, named after them. The main menu, the settings
	/// container and the sync panel have no close button: their back buttons call resumeGame, which
	/// shows the main menu.
	/// </summary>
	private static void buildMenu()
	{
		UIRoot uiRoot = make("UIRoot", null, typeof(UIRoot)).GetComponent<UIRoot>();
		Transform root = uiRoot.transform;
		make("MainMenuSC", root, typeof(MainMenuSC));
		GameObject menuObj = make("MainMenu", root, typeof(MainMenuController));
		MainMenuController menu = menuObj.GetComponent<MainMenuController>();
		Transform menuT = menuObj.transform;

		// create() puts a panel under the last listed UIRoot; this scene's lists itself only when it
		// wakes, after the build.
		UIRoot.list.Add(uiRoot);
		menu.mainMenu = StartActions.create();
		menu.rateGameDialog = RateGamePanelActions.create();
		menu.multipleSaveLoadPanel = PanelMultipleSaveLoadActions.create();
		UIRoot.list.Remove(uiRoot);
		Transform main = menu.mainMenu.transform;
		addButtons(menu, main, "onNewGame", "onLoadGame", "openSettings", "openAbout", "openWikiMinerals",
			"openShoop", "openLeaderBoard", "openAchievements", "onRestorePurchases", "onShowAds", "onClickOurApps",
			"onRateApp", "onSendFeedback", "onBuyFullVersion", "openSyncUI");
		main.Find("onShowAds").gameObject.AddComponent<AdsButtonCheckerScript>();
		gameServicesButton(main);
		make("lUserName", main, typeof(UILabel), typeof(UserNameScript));

		menu.settingsMenu = panel<TORVOROGuiPanelInterface>("settingsMenu", menuT);
		Transform settingsMenu = menu.settingsMenu.transform;
		addButtons(menu, settingsMenu, "resumeGame");

		menu.settingsPanel = panel<TORVOROGuiPanelInterface>("settingsPanel", settingsMenu);
		Transform settings = menu.settingsPanel.transform;
		toggle("toggleSound", settings, TORVOROButtonToogleType.soundButton);
		toggle("toggleMusic", settings, TORVOROButtonToogleType.musicButton);
		vibrateToggle("toggleVibrate", settings);
		toggle("toggleNotifications", settings, TORVOROButtonToogleType.notificationButton);
		// The button shows the language in use (name and flag).
		addButtons(menu, settings, "openLanguagePanel");
		GameObject langBtn = settings.Find("openLanguagePanel").gameObject;
		langBtn.AddComponent<TORVOROButtonDefaultLanguageScript>();
		Resources.fillPlaceholders(langBtn, counts("flagSprites", 3));

		DiggerLanguagePanel languages = panel<DiggerLanguagePanel>("languagePanel", settingsMenu);
		menu.languagePanel = languages;
		languages.gridLangs = make("gridLangs", languages.transform, typeof(UIGrid)).GetComponent<UIGrid>();
		GameObject oneLang = make("oneButtonLang", languages.transform, typeof(UIButton), typeof(TORVOROButtonLanguageScript));
		Resources.fillPlaceholders(oneLang);
		languages.oneButtonLang = oneLang.GetComponent<TORVOROButtonLanguageScript>();
		oneLang.SetActive(false);
		Resources.fillPlaceholders(languages.gameObject, counts("flagSprites", 3));
		addButtons(menu, languages.transform, "openSettingsPanel");

		menu.aboutMenu = panel<AboutMenuActions>("aboutMenu", menuT);
		fontLabel("lAbout", menu.aboutMenu.transform, "about_text");
		Resources.fillPlaceholders(menu.aboutMenu.gameObject);

		WikiMineralsMenuActions wiki = panel<WikiMineralsMenuActions>("wikiMineralsMenu", menuT);
		menu.wikiMineralsMenu = wiki;
		wiki.gridRows = make("gridRows", wiki.transform, typeof(UIGrid)).GetComponent<UIGrid>();
		GameObject row = make("oneRow", wiki.transform, typeof(TwoWikiMinerals));
		Resources.fillPlaceholders(row);
		wiki.oneRow = row.GetComponent<TwoWikiMinerals>();
		row.SetActive(false);
		Resources.fillPlaceholders(wiki.gameObject);

		// Load and save of the online state are the game's own (TORVOROGameServices).
		menu.syncPanel = panel<TORVOROGuiPanelInterface>("syncPanel", menuT);
		Transform sync = menu.syncPanel.transform;
		playerPanel(sync);
		gameServicesButton(sync);
		addButtons(Game.get(), sync, "loadOnlineGameState", "saveOnlineGameState");
		addButtons(menu, sync, "resumeGame");

		// The panels start hidden, so a return from a world shows only the main menu
		// (MainMenuController.Start).
		menu.hideAllUI();
	}

	private static T panel<T>(string name, Transform parent) where T : TORVOROGuiPanelInterface
	{
		return make(name, parent, typeof(T)).GetComponent<T>();
	}

	private static Dictionary<string, int> counts(string field, int count)
	{
		Dictionary<string, int> d = new Dictionary<string, int>();
		d[field] = count;
		return d;
	}

	private static void fontLabel(string name, Transform parent, string key)
	{
		make(name, parent, typeof(UILabel), typeof(TORVOROFont)).GetComponent<TORVOROFont>().localizeKey = key;
	}

	/// <summary>
	/// A settings toggle of the game (DiggerToogleBtn): btnEnable shows "on", btnDisable "off".
	/// </summary>
	private static void toggle(string name, Transform parent, TORVOROButtonToogleType type)
	{
		DiggerToogleBtn btn = make(name, parent, typeof(UIButton), typeof(DiggerToogleBtn)).GetComponent<DiggerToogleBtn>();
		btn.buttonType = type;
		btn.btnEnable = toggleView("btnEnable", btn.transform, "on");
		btn.btnDisable = toggleView("btnDisable", btn.transform, "off");
	}

	/// <summary>
	/// The vibrate toggle is the framework's (TORVOROToogleButtonScript): the game's toggle keeps no
	/// vibrate setting.
	/// </summary>
	private static void vibrateToggle(string name, Transform parent)
	{
		TORVOROToogleButtonScript btn = make(name, parent, typeof(UIButton), typeof(TORVOROToogleButtonScript)).GetComponent<TORVOROToogleButtonScript>();
		btn.buttonType = TORVOROButtonToogleType.vibrateButton;
		btn.btnEnable = toggleView("btnEnable", btn.transform, "on");
		btn.btnDisable = toggleView("btnDisable", btn.transform, "off");
	}

	private static GameObject toggleView(string name, Transform parent, string text)
	{
		GameObject go = make(name, parent, typeof(UILabel));
		go.GetComponent<UILabel>().text = text;
		return go;
	}

	/// <summary>
	/// The game-services button: signs in, or out when signed in; its label shows the state.
	/// </summary>
	private static void gameServicesButton(Transform parent)
	{
		GameObject go = make("signInOrOut", parent, typeof(UIButton), typeof(TORVOROGameCenterBtn));
		TORVOROGameCenterBtn btn = go.GetComponent<TORVOROGameCenterBtn>();
		btn.lState = make("lState", go.transform, typeof(UILabel)).GetComponent<UILabel>();
		EventDelegate.Add(go.GetComponent<UIButton>().onClick, new EventDelegate(btn, "onClickedButton"));
	}

	/// <summary>
	/// The signed-in player: the connection state, and the name while connected.
	/// </summary>
	private static void playerPanel(Transform parent)
	{
		TORVOROPlayerGameServicePanel player = panel<TORVOROPlayerGameServicePanel>("playerPanel", parent);
		Transform t = player.transform;
		player.tvConnState = make("tvConnState", t, typeof(UILabel)).GetComponent<UILabel>();
		player.viewConnected = make("viewConnected", t);
		player.viewDisconnected = make("viewDisconnected", t);
		player.tvPlayerName = make("tvPlayerName", player.viewConnected.transform, typeof(UILabel)).GetComponent<UILabel>();
		player.ivPlayerImage = make("ivPlayerImage", player.viewConnected.transform, typeof(UI2DSprite)).GetComponent<UI2DSprite>();
	}
}
