using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scenes by build index (the scene files are not in the repository): 0 boot, 1 menu, 2-4 the
/// worlds. Each builder makes the scene's objects with the game's classes; serialized references
/// that the scene file would fill get blank placeholders (Resources.fillPlaceholders).
/// </summary>
public static partial class Scenes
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

	internal static GameObject make(string name, Transform parent, params Type[] components)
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
	internal static GameObject makeFilled(string name, Transform parent, params Type[] components)
	{
		GameObject go = make(name, parent, components);
		Resources.fillPlaceholders(go);
		return go;
	}

	private static void buildBoot()
	{
		// The shipped game's settings: a release build (no test data, no debug log) that asks the
		// server for new data.
		DefaultValues settings = make("Settings", null, typeof(DefaultValues)).GetComponent<DefaultValues>();
		settings.isRelease = true;
		settings.enableDataChecking = true;
		make("UIRoot", null, typeof(UIRoot));
		// The notices and the gifts live on the Game object, which stays from scene to scene.
		make("Game", null, typeof(Game), typeof(DiggerGiftsScript), typeof(LocalNotificationUtils));
		make("Ads", null, typeof(AdsMgr), typeof(TORVOROAppLovin), typeof(AdMobAds), typeof(FBAds));
		// The congratulations dialog and its close button of the reward video.
		GameObject chartboost = makeFilled("AdsChartboost", null, typeof(AdsChartboost));
		Resources.wireButton(chartboost, "btnClose", "closeADSByUser");
		make("Factory", null, typeof(FactorySoundManager), typeof(FactorySpriteManager));
	}

	internal static void addButtons(MonoBehaviour target, Transform parent, params string[] handlers)
	{
		foreach (string handler in handlers)
		{
			GameObject btn = make(handler, parent, typeof(UIButton));
			EventDelegate.Add(btn.GetComponent<UIButton>().onClick, new EventDelegate(target, handler));
		}
	}
}
