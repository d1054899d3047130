using UnityEngine;

/// <summary>
/// The pause panel GameController.needToPauseGame opens: resume goes back to play, and the
/// settings toggles and the way to the menu sit on the view.
/// </summary>
public class PauseActions : TORVOROGuiPanelInterface
{
	public TORVOROButton btnResume;
	public TORVOROButton btnMainMenu;

	public static new PauseActions create()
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

	public void onClickMainMenu()
	{
		onHide();
		GameController.@get().goToMainMenu();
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
