using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program as the start does: a fresh data folder, the start's scenes, paced frames.
/// </summary>
public static class GameRun
{
	public static string newDataDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		return dir;
	}

	/// <summary>
	/// Starts the program on the current data folder.
	/// </summary>
	public static void start()
	{
		EngineHost.reset();
		EngineHost.quitRequested = false;
		// A new process starts with the game's statics at their first values.
		Game.blockControllAfterHit = false;
		Game.isBossMode = false;
		Game.isUserFrozen = false;
		Game.activeBossLife = Game.maxBossLife;
		Game.diamondsOnSession = 0;
		GameController.mainGS = GameLiveStatus.Pause;
		Scenes.register();
		Scenes.boot();
	}

	/// <summary>
	/// Runs frames until the condition holds; false when it never did within maxFrames.
	/// </summary>
	public static bool runUntil(Func<bool> condition, int maxFrames = 300)
	{
		for (int i = 0; i < maxFrames; i++)
		{
			if (condition())
				return true;
			Shell.frame();
		}
		return condition();
	}

	public static void frames(int n)
	{
		for (int i = 0; i < n; i++)
			Shell.frame();
	}

	/// <summary>
	/// Runs typed commands as the start reads them.
	/// </summary>
	public static void run(params string[] commands)
	{
		Shell shell = new Shell(TextWriter.Null);
		foreach (string c in commands)
			shell.execute(c);
	}

	public static bool tap(string name)
	{
		return new Shell(TextWriter.Null).execute("tap " + name) && EngineHost.findActive(name) != null;
	}

	/// <summary>
	/// A first run with the language picked, standing on the main menu.
	/// </summary>
	public static void startToMenu()
	{
		newDataDir();
		start();
		Assert.True(runUntil(() => EngineHost.findActive("lLangName") != null), "language picker");
		tap("English");
		Assert.True(runUntil(() => MainMenuController.get() != null && MainMenuController.get().mainMenu.isActiveAndEnabled), "main menu");
	}

	/// <summary>
	/// A first run from the menu into a new game: the intro is tapped through, the world loads, and
	/// the start tutorial and the daily reward are closed; it returns when play has resumed (the
	/// digger takes input).
	/// </summary>
	public static void startNewGame()
	{
		startToMenu();
		Shell shell = new Shell(TextWriter.Null);
		shell.execute("tap onNewGame");
		Assert.True(runUntil(() => EngineHost.findActive("PanelIntro") != null), "intro");
		Assert.True(runUntil(() =>
		{
			if (isPlaying())
				return true;
			foreach (string name in new[] { "btnNext", "steps_0", "steps_1", "btnCollect" })
			{
				if (EngineHost.findActive(name) != null)
				{
					shell.execute("tap " + name);
					break;
				}
			}
			return isPlaying();
		}, 600), "play resumed");
	}

	/// <summary>
	/// The world runs and the digger takes input from the arrows.
	/// </summary>
	public static bool isPlaying()
	{
		return GameController.get() != null && InGameController.getPlayer() != null && InGameController.getPlayer().isReadyToPlay()
			&& GameController.mainGS == GameLiveStatus.Run && Time.timeScale == 1f
			&& DiggerInputManager.input() != null && DiggerInputManager.input().areActive();
	}

	/// <summary>
	/// Holds the down arrow until the condition holds, then lets it go.
	/// </summary>
	public static bool digDown(Func<bool> done)
	{
		Shell shell = new Shell(TextWriter.Null);
		shell.execute("press bottomArrow");
		bool ok = runUntil(done, 60);
		shell.execute("release bottomArrow");
		return ok;
	}
}
