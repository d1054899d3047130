using UnityEngine;

/// <summary>
/// The menu's about screen (MainMenuController.openAbout); closing it goes back to the main menu.
/// </summary>
public class AboutMenuActions : TORVOROGuiPanelInterface
{
	public override void onClickClose()
	{
		base.onClickClose();
		if (MainMenuController.get() != null)
			MainMenuController.get().resumeGame();
	}
}
