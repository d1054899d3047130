using UnityEngine;

/// <summary>
/// The rate-the-game dialog. It may open when TORVOROSavableGameConfig.canShowRateDialog allows it
/// (not rated yet, a day since the last answer); rate opens the store page, later waits another
/// day, never stops asking.
/// </summary>
public class RateGamePanelActions : TORVOROGuiPanelInterface
{
	public TORVOROButton btnRate;
	public TORVOROButton btnLater;
	public TORVOROButton btnNever;

	public static RateGamePanelActions create()
	{
		return TORVOROGuiPanelInterface.create<RateGamePanelActions>("NEWUI/RateGamePanelActions", "RateGamePanelActions");
	}

	public override void onAwake(TORVOROData data)
	{
		btnRate.addOnClickDelegate(this, "onClickRate");
		btnLater.addOnClickDelegate(this, "onClickLater");
		btnNever.addOnClickDelegate(this, "onClickNever");
	}

	public bool canOpenDialog()
	{
		if (TORVORO.conf() == null)
			return false;
		return TORVORO.conf().canShowRateDialog();
	}

	/// <summary>
	/// Shows the dialog only when it may open; returns whether it was shown.
	/// </summary>
	public bool showPanel()
	{
		if (!canOpenDialog())
			return false;
		onShow();
		return true;
	}

	public void onClickRate()
	{
		TORVORO.conf().updateGameWasRateState(true);
		onHide();
		MainMenuController.rateApp();
	}

	public void onClickLater()
	{
		TORVORO.conf().updateLastShowRateDialogDate();
		onHide();
	}

	public void onClickNever()
	{
		TORVORO.conf().updateGameWasRateState(true);
		onHide();
	}

	/// <summary>
	/// Closing without an answer counts as later.
	/// </summary>
	public override void onClickClose()
	{
		onClickLater();
	}
}
