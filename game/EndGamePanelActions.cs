using UnityEngine;

/// <summary>
/// The end-of-game panel shown after the boss is beaten (GameController.finishAndEndGame): the
/// game's score, depth and money, then back to digging or to the menu.
/// </summary>
public class EndGamePanelActions : TORVOROGuiPanelInterface
{
	public UILabel tvScore;
	public UILabel tvDeep;
	public UILabel tvMoney;
	public TORVOROButton btnContinue;
	public TORVOROButton btnMainMenu;

	public static EndGamePanelActions create()
	{
		return TORVOROGuiPanelInterface.create<EndGamePanelActions>("NEWUI/EndGamePanelActions", "EndGamePanelActions");
	}

	public override void onAwake(TORVOROData data)
	{
		btnContinue.addOnClickDelegate(this, "onClickContinue");
		btnMainMenu.addOnClickDelegate(this, "onClickMainMenu");
	}

	public override void onShowUpdate()
	{
		tvScore.text = string.Empty + Game.game().activeScore;
		tvDeep.text = string.Empty + Game.game().totalHeight;
		tvMoney.text = Game.showMoney((ulong)Game.game().totalMoney);
	}

	/// <summary>
	/// Keeps playing the same game: the player comes back with full bars where it was saved.
	/// </summary>
	public void onClickContinue()
	{
		onHide();
		InGameController.@get().restartPlayerAfterVictory();
	}

	/// <summary>
	/// Saves first, as continue does, so the won fight is not played again after loading.
	/// </summary>
	public void onClickMainMenu()
	{
		onHide();
		Game.get().forceSave();
		GameController.@get().goToMainMenu();
	}

	/// <summary>
	/// Closing the panel is the same as going on with the game.
	/// </summary>
	public override void onClickClose()
	{
		base.onClickClose();
		InGameController.@get().restartPlayerAfterVictory();
	}
}
