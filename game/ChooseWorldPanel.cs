using UnityEngine;

/// <summary>
/// World picker after a new game's save slot is chosen (ChooseSaveUI): starts a new game of the
/// chosen world in choosedSlot and loads that world's scene (worldTypeID + 2).
/// </summary>
public class ChooseWorldPanel : TORVOROGuiPanelInterface
{
	public TORVOROButton btnGreenWorld;
	public TORVOROButton btnIceWorld;
	public TORVOROButton btnCloudWorld;

	public int choosedSlot = 1;

	private bool isStarting;

	public static ChooseWorldPanel create()
	{
		return TORVOROGuiPanelInterface.create<ChooseWorldPanel>("NEWUI/ChooseWorldPanel", "ChooseWorldPanel");
	}

	public override void onAwake(TORVOROData data)
	{
		btnGreenWorld.addOnClickDelegate(this, "onClickGreenWorld");
		btnIceWorld.addOnClickDelegate(this, "onClickIceWorld");
		btnCloudWorld.addOnClickDelegate(this, "onClickCloudWorld");
	}

	public override void onShowUpdate()
	{
		isStarting = false;
	}

	public void onClickGreenWorld()
	{
		startNewGame(0);
	}

	public void onClickIceWorld()
	{
		startNewGame(1);
	}

	public void onClickCloudWorld()
	{
		startNewGame(2);
	}

	/// <summary>
	/// As the intro does: the loading screen shows first, 100 ms later the game is reset for the
	/// world and its scene loads. A second tap meanwhile is ignored.
	/// </summary>
	private void startNewGame(int worldID)
	{
		if (isStarting)
			return;
		isStarting = true;

		Game.get().startLoadingScreen();

		TORVOROThread.onPostStart(this, 100, new RunOnThread(delegate ()
		{
			Resources.UnloadUnusedAssets();
			DiggerUtils.TemporaryRemove();

			Game.get().activeSaveSlot = choosedSlot;
			Game.game().restartGame(worldID);
			Game.get().onLoadScene(worldID + 2, false);

			onHide();
		}));
	}
}
