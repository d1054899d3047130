using UnityEngine;

/// <summary>
/// The pause panel GameController.needToPauseGame opens: resume goes back to play, and the
/// settings toggles and the way to the menu sit on the view.
/// </summary>
public class PauseActions : TORVOROGuiPanelInterface
{
	public TORVOROButton btnResume;
	public TORVOROButton btnMainMenu;

	public static PauseActions create()
	{
		return TORVOROGuiPanelInterface.create<PauseActions>("NEWUI/PauseActions", "PauseActions");
	}

	public override void onAwake(TORVOROData data)
	{
		btnResume.addOnClickDelegate(this, "onClickResume");
		btnMainMenu.addOnClickDelegate(this, "onClickMainMenu");
	}

	public void onClickResume()
	{
		onHide();
		GameController.@get().resumeGame();
	}

	/// <summary>
	/// The way out asks first (GoOutWithoutSaveActions): out without saving, or save into a slot
	/// and out. The digger's position is taken into the game data for that save; this panel stays
	/// underneath for a cancel.
	/// </summary>
	public void onClickMainMenu()
	{
		InGameController.getPlayer().forceGetActiveUserPosForSave();
		GoOutWithoutSaveActions goOut = TORVOROGuiPanelInterface.create<GoOutWithoutSaveActions>("NEWUI/GoOutWithoutSaveActions", "GoOutWithoutSaveActions");
		goOut.showPanel(PanelMultipleSaveLoadActions.create());
	}

	/// <summary>
	/// Closing the pause panel resumes the game as well.
	/// </summary>
	public override void onClickClose()
	{
		base.onClickClose();
		GameController.@get().resumeGame();
	}
}
