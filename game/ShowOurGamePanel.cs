using UnityEngine;

/// <summary>
/// Cross-promotion of the studio's other games, offered at the menu's start. A tap on the ad
/// (btnShowGame) opens the studio's store page; nothing is offered once ads are removed.
/// </summary>
public class ShowOurGamePanel : TORVOROAdsGuiPanelInterface
{
	public TORVOROButton btnShowGame;

	public override void onAwake(TORVOROData data)
	{
		btnShowGame.addOnClickDelegate(this, "onClickShowGame");
	}

	public void showPanel()
	{
		if (Game.config() != null && Game.config().isFullVersionBought)
			return;
		onShow();
	}

	public void onClickShowGame()
	{
		if (MainMenuController.get() != null)
			MainMenuController.get().onClickOurApps();
		onClickedAds();
	}
}
