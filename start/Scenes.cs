using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scenes by build index (the scene files are not in the repository): 0 boot, 1 menu, 2-4 the
/// worlds. Each builder makes the scene's objects with the game's classes; serialized references
/// that the scene file would fill get blank placeholders (Resources.fillPlaceholders).
/// </summary>
public static class Scenes
{
	public static readonly string[] worldNames = { "greenWorld", "iceWorld", "cloudWorld" };

	public static void register()
	{
		SceneManager.registerScene(0, "boot", buildBoot);
		SceneManager.registerScene(1, "menu", buildMenu);
		for (int i = 0; i < worldNames.Length; i++)
		{
			int world = i;
			SceneManager.registerScene(2 + i, worldNames[i], () => buildWorld(world));
		}
	}

	/// <summary>
	/// Loads scene 0 and runs the frame in which it appears.
	/// </summary>
	public static void boot()
	{
		SceneManager.LoadScene(0);
		Shell.frame();
	}

	private static GameObject make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent);
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// An object whose serialized references the scene file would fill: they get placeholders.
	/// </summary>
	private static GameObject makeFilled(string name, Transform parent, params Type[] components)
	{
		GameObject go = make(name, parent, components);
		Resources.fillPlaceholders(go);
		return go;
	}

	private static void buildBoot()
	{
		make("Settings", null, typeof(DefaultValues));
		make("UIRoot", null, typeof(UIRoot));
		make("Game", null, typeof(Game));
		make("Ads", null, typeof(AdsMgr), typeof(TORVOROAppLovin), typeof(AdMobAds), typeof(FBAds));
		make("AdsChartboost", null, typeof(AdsChartboost));
		make("Factory", null, typeof(FactorySoundManager), typeof(FactorySpriteManager));
		make("LocalNotificationUtils", null, typeof(LocalNotificationUtils));
	}

	/// <summary>
	/// The menu's buttons call MainMenuController's handlers; each button is named after its
	/// handler.
	/// </summary>
	private static void buildMenu()
	{
		Transform root = make("UIRoot", null, typeof(UIRoot)).transform;
		GameObject menuObj = makeFilled("MainMenu", root, typeof(MainMenuController));
		MainMenuController menu = menuObj.GetComponent<MainMenuController>();
		addButtons(menu, menu.mainMenu.transform, "onNewGame", "onLoadGame", "openSettings", "openAbout", "openWikiMinerals",
			"openShoop", "openLeaderBoard", "openAchievements", "onRestorePurchases", "onShowAds", "onClickOurApps",
			"onRateApp", "onSendFeedback", "onBuyFullVersion", "openSyncUI");
		addButtons(menu, menu.settingsPanel.transform, "openLanguagePanel");
	}

	private static void addButtons(MonoBehaviour target, Transform parent, params string[] handlers)
	{
		foreach (string handler in handlers)
		{
			GameObject btn = make(handler, parent, typeof(UIButton));
			EventDelegate.Add(btn.GetComponent<UIButton>().onClick, new EventDelegate(target, handler));
		}
	}

	private static void buildWorld(int world)
	{
		make("UIRoot", null, typeof(UIRoot));
	}
}
