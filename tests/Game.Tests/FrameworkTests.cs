/*
 * Each test starts on a fresh data folder or at the main menu through GameRun and checks one rule
 * directly against the game's objects. Showing a panel makes its UI id the active one, and hiding
 * it writes the config to disk. A frame timer counts only unpaused time. A saved config comes back
 * as it was saved. ShowDialog hands back the same dialog for the same prefab.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The framework rules the jobs rest on: the UI stack, frame timers, saved config, dialog cache.
/// </summary>
public class FrameworkTests
{
	[Fact]
	public void PanelGoesOnAndOffTheUIStackAndHidingSavesTheConfig()
	{
		GameRun.startToMenu();
		TORVOROGuiPanelInterface about = MainMenuController.get().aboutMenu;
		about.onShow();
		int shownId = TORVORO.getActiveUIID();
		Assert.NotEqual(-1, shownId);

		TORVORO.conf().dailyRewardNumberId = 7;
		about.onHide();
		Assert.NotEqual(shownId, TORVORO.getActiveUIID());
		// Loading the saved file, rather than reading TORVORO.conf(), shows that onHide itself
		// wrote the value 7 to disk.
		Assert.Equal(7, TORVOROFilesUtils.Load<TORVOROSavableGameConfig>("gameConfigSave", string.Empty).dailyRewardNumberId);
	}

	[Fact]
	public void SyncTimerFiresAfterItsTimeAndNotWhilePaused()
	{
		GameRun.startToMenu();
		bool fired = false;
		Time.timeScale = 0f;
		// At time scale 0 the 60 frames add nothing to the 500 ms timer.
		TORVOROSyncThread.onPostStart(500, () => fired = true);
		EngineHost.step(60);
		Assert.False(fired);

		Time.timeScale = 1f;
		// At scale 1 the timer must not fire within 14 frames but must fire by the 16th, so the
		// check is tied to the host's frame pacing.
		EngineHost.step(14);
		Assert.False(fired);
		EngineHost.step(2);
		Assert.True(fired);
	}

	[Fact]
	public void SavableConfigSurvivesSaveAndLoad()
	{
		GameRun.newDataDir();
		TORVOROSavableGameConfig config = new TORVOROSavableGameConfig();
		config.language = "Polski";
		config.isMusic = false;
		config.freeStuff[2] = 1234;
		TORVOROFilesUtils.Save<TORVOROSavableGameConfig>(config, "cfg");

		TORVOROSavableGameConfig loaded = TORVOROFilesUtils.Load<TORVOROSavableGameConfig>("cfg");
		Assert.Equal("Polski", loaded.language);
		Assert.False(loaded.isMusic);
		Assert.Equal(1234, loaded.freeStuff[2]);
		// A name that was never saved loads as null, not as a default config.
		Assert.Null(TORVOROFilesUtils.Load<TORVOROSavableGameConfig>("missing"));
	}

	[Fact]
	public void DialogForTheSamePrefabIsReused()
	{
		GameRun.startToMenu();
		TORVORODialogBase first = TORVORODialog.ShowDialog<TORVORODialogBase>("smallDialogUI", "title", "one");
		first.onHide();
		TORVORODialogBase second = TORVORODialog.ShowDialog<TORVORODialogBase>("smallDialogUI", "title", "two");
		// The second call reuses the hidden first dialog and only replaces its message text.
		Assert.Same(first, second);
		Assert.Equal("two", second.tvMessage.text);
	}
}
