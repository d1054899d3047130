using UnityEngine;

/// <summary>
/// The settings' language list: a chosen language goes to the menu
/// (MainMenuController.onChangeLanguage), which sets it in the game config, saves it and goes back
/// to the settings.
/// </summary>
public class DiggerLanguagePanel : TORVOROLanguagePanel
{
	protected override void onChoosedNewLanguage(string newLangID)
	{
		if (MainMenuController.get() != null)
			MainMenuController.get().onChangeLanguage(newLangID);
	}
}
