using UnityEngine;

/// <summary>
/// The menu's start panel: a new game (save slot, then world), loading a saved game, the diamond
/// shop and the feedback form. It stays open under the panels it opens.
/// </summary>
public class StartActions : TORVOROGuiPanelInterface
{
	public TORVOROButton btnNewGame;
	public TORVOROButton btnLoadGame;
	public TORVOROButton btnShop;
	public TORVOROButton btnFeedback;

	public static StartActions create()
	{
		return TORVOROGuiPanelInterface.create<StartActions>("NEWUI/StartActions", "StartActions");
	}

	public override void onAwake(TORVOROData data)
	{
		btnNewGame.addOnClickDelegate(this, "onClickNewGame");
		btnLoadGame.addOnClickDelegate(this, "onClickLoadGame");
		btnShop.addOnClickDelegate(this, "onClickShop");
		btnFeedback.addOnClickDelegate(this, "onClickFeedback");
	}

	public void onClickNewGame()
	{
		ChooseSaveUI.create().onShow();
	}

	public void onClickLoadGame()
	{
		PanelMultipleSaveLoadActions.create().showPanelAs(true);
	}

	public void onClickShop()
	{
		ShopIAPAction.create().onShow();
	}

	public void onClickFeedback()
	{
		FeedbackUI.create().onShow();
	}
}
