using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads one command a line: tap NAME, press NAME, release NAME, type NAME TEXT, key NAME,
/// drag DX DY, wait N, show, quit.
/// Each input command is followed by one frame; the game's own log goes to standard output.
/// </summary>
public class Shell
{
	private readonly TextWriter output;

	public Shell(TextWriter output)
	{
		this.output = output;
	}

	public void run(TextReader input)
	{
		string line;
		while (!EngineHost.quitRequested && (line = input.ReadLine()) != null)
		{
			if (!execute(line))
				break;
		}
	}

	/// <summary>
	/// Runs one command; false means quit.
	/// </summary>
	public bool execute(string line)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0 || parts[0].StartsWith("#"))
			return true;
		string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
		output.WriteLine("> " + line.Trim());
		switch (parts[0])
		{
			case "tap":
				withObject(arg, go => UICamera.simulateClick(go));
				break;
			case "press":
				withObject(arg, go => UICamera.simulatePress(go, true));
				break;
			case "release":
				withObject(arg, go => UICamera.simulatePress(go, false));
				break;
			case "type":
				string[] field = arg.Split(new[] { ' ' }, 2);
				withObject(field[0], go => type(go, field.Length > 1 ? field[1] : string.Empty));
				break;
			case "key":
				KeyCode code;
				if (Enum.TryParse(arg, true, out code))
				{
					// Down in one frame, up in the next.
					Input.pressKeyForOneFrame(code);
					frame();
					frame();
				}
				else
					output.WriteLine("no such key: " + arg);
				break;
			case "drag":
				drag(arg);
				break;
			case "wait":
				int frames;
				if (!int.TryParse(arg, out frames))
					frames = 1;
				for (int i = 0; i < frames && !EngineHost.quitRequested; i++)
					frame();
				break;
			case "show":
				show();
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("unknown command: " + parts[0]);
				break;
		}
		return !EngineHost.quitRequested;
	}

	/// <summary>
	/// One finger goes down, moves by DX, DY pixels in the next frame, and lifts in the frame after.
	/// </summary>
	private void drag(string arg)
	{
		string[] d = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float dx, dy;
		if (d.Length != 2 || !float.TryParse(d[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
			|| !float.TryParse(d[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
		{
			output.WriteLine("drag needs DX DY");
			return;
		}
		Vector2 start = new Vector2(400f, 300f);
		Input.setTouches(new Touch { position = start, phase = TouchPhase.Began });
		frame();
		Input.setTouches(new Touch { position = start + new Vector2(dx, dy), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved });
		frame();
		Input.setTouches();
		frame();
	}

	/// <summary>
	/// Typing into an input field: its value and the text it shows become the text.
	/// </summary>
	private static void type(GameObject go, string text)
	{
		UIInput input = go.GetComponent<UIInput>();
		if (input != null)
			input.value = text;
		UILabel label = go.GetComponent<UILabel>();
		if (label != null)
			label.text = text;
	}

	private void withObject(string name, Action<GameObject> action)
	{
		GameObject go = findLast(name) ?? findByLabel(name);
		if (go == null)
		{
			output.WriteLine("nothing active named " + name);
			return;
		}
		action(go);
		frame();
	}

	/// <summary>
	/// Panels share button names (btnClose); the one made last, on top, is taken.
	/// </summary>
	private static GameObject findLast(string name)
	{
		GameObject found = null;
		foreach (GameObject go in EngineHost.allObjects())
		{
			if (go.name == name && go.activeInHierarchy)
				found = go;
		}
		return found;
	}

	/// <summary>
	/// Buttons made at run time share a name; such a button is found by the text it shows: the
	/// label with that text, or its nearest ancestor that is a button.
	/// </summary>
	private static GameObject findByLabel(string text)
	{
		foreach (GameObject go in EngineHost.allObjects())
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label == null || !go.activeInHierarchy || label.text != text)
				continue;
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				if (isButton(t.gameObject))
					return t.gameObject;
			}
			return go;
		}
		return null;
	}

	/// <summary>
	/// One frame, paced to its 1/30 s of real time: the game's delays that sleep on a thread
	/// (TORVOROThread.onPostStart) then take as many frames as they would on a device.
	/// </summary>
	public static void frame()
	{
		System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
		EngineHost.step();
		int rest = (int)(EngineHost.frameSeconds * 1000f) - (int)watch.ElapsedMilliseconds;
		if (rest > 0)
			System.Threading.Thread.Sleep(rest);
	}

	/// <summary>
	/// Prints every active panel with its labels, buttons and bars, then the player and the HUD
	/// figures when a world is loaded.
	/// </summary>
	public void show()
	{
		Scene scene = SceneManager.GetActiveScene();
		output.WriteLine("== frame " + EngineHost.frameCount + ", scene " + scene.buildIndex + " (" + scene.name + ")");
		foreach (GameObject go in EngineHost.allObjects())
		{
			if (go.activeInHierarchy && isPanel(go))
				showPanel(go);
		}
		showWorld();
	}

	private static bool isPanel(GameObject go)
	{
		// The ad's overlay and its congratulations count while an ad is open.
		return go.GetComponent<TORVOROGuiPanelInterface>() != null || go.GetComponent<TORVOROPopupLogoView>() != null
			|| go.GetComponent<AchievementPanelScript>() != null || (go.GetComponent<AdsChartboost>() is AdsChartboost ad && ad.isAdsOpen);
	}

	private void showPanel(GameObject panel)
	{
		output.WriteLine("[panel] " + panel.name);
		showContent(panel.transform, "  ");
	}

	private void showContent(Transform t, string indent)
	{
		foreach (Transform child in t)
		{
			GameObject go = child.gameObject;
			if (!go.activeSelf || isPanel(go))
				continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && !string.IsNullOrEmpty(label.text))
				output.WriteLine(indent + "label " + go.name + ": " + label.text);
			if (isButton(go))
			{
				UIButton btn = go.GetComponent<UIButton>();
				output.WriteLine(indent + "button " + go.name + (btn != null && !btn.isEnabled ? " (disabled)" : string.Empty));
			}
			UIProgressBar bar = go.GetComponent<UIProgressBar>();
			if (bar != null)
				output.WriteLine(indent + "bar " + go.name + ": " + bar.value.ToString("0.00", CultureInfo.InvariantCulture));
			showContent(child, indent);
		}
	}

	/// <summary>
	/// A button is what answers NGUI's click or press messages.
	/// </summary>
	private static bool isButton(GameObject go)
	{
		if (go.GetComponent<UIButton>() != null || go.GetComponent<UIEventListener>() != null)
			return true;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			Type type = mb.GetType();
			if (type.Assembly != typeof(Shell).Assembly && type.Assembly != typeof(UIButton).Assembly
				&& (type.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null
					|| type.GetMethod("OnPress", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null))
				return true;
		}
		return false;
	}

	private void showWorld()
	{
		if (GameController.get() == null || Game.get() == null || InGameController.getPlayer() == null)
			return;
		GameSaveData g = Game.game();
		Vector3 p = InGameController.getPlayer().transform.position;
		Spine.Unity.SkeletonAnimation model = InGameController.getPlayer().GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
		string animation = model != null && model.state.GetCurrent(0) != null ? model.state.GetCurrent(0).ToString() : "-";
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "[player] position ({0:0.00}, {1:0.00}) cell ({2}, {3}) animation {4}",
			p.x, p.y, InGameController.getPlayer().getPlayerFieldX(), InGameController.getPlayer().getPlayerFieldY(), animation));
		output.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"[hud] money {0} diamonds {1} life {2:0.#}/{3:0.#} fuel {4:0.#}/{5:0.#} depth {6} backpack {7}/{8} score {9}",
			g.activeMoney, Game.getDiamonds(), g.activeProgressBars[0], g.maxProgressBars[0], g.activeProgressBars[1], g.maxProgressBars[1],
			g.activeHeight, Game.get().numberOfBackpackMinerals(), g.activeMaxMineralsNumber, g.activeScore));
		showMap();
	}

	/// <summary>
	/// While the map preview is open: where its view is, over which cell, and how many of its tiles
	/// show ground and a mineral.
	/// </summary>
	private void showMap()
	{
		MapWorld map = MapWorld.get();
		if (map == null || map.mapWorld == null || !map.mapWorld.activeInHierarchy)
			return;
		Vector3 v = map.movableObject.transform.position;
		int ground = 0, minerals = 0;
		foreach (MapFieldScript tile in map.mapWorld.GetComponentsInChildren<MapFieldScript>())
		{
			if (tile.fieldSprite.enabled)
				ground++;
			if (tile.mineralSprite.enabled)
				minerals++;
		}
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "[map] view ({0:0.00}, {1:0.00}) cell ({2}, {3}) ground tiles {4} minerals shown {5}",
			v.x, v.y, (int)(v.x / Game.worldBoxSize.x), -(int)(v.y / Game.worldBoxSize.y), ground, minerals));
	}
}
