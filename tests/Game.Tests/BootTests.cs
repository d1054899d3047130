using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests
{
	[Fact]
	public void FirstRunOffersTheLanguagePickerAndSavesTheChoice()
	{
		GameRun.newDataDir();
		GameRun.start();
		Assert.True(GameRun.runUntil(() => EngineHost.findActive("lLangName") != null));
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		// Only a language goes on: the picker has no close, and the button template stays hidden.
		Assert.Null(EngineHost.findActive("mLangPanel").transform.Find("btnClose"));
		Assert.Null(EngineHost.findActive("oneButtonLang"));

		GameRun.tap("Deutsch");
		Assert.True(GameRun.runUntil(() => MainMenuController.get() != null && MainMenuController.get().mainMenu.isActiveAndEnabled));
		Assert.Equal("Deutsch", TORVORO.conf().language);
		Assert.Equal("Deutsch", Localization.language);
		// Both menu starts show one start panel, and there is one rate dialog and one save-slot panel.
		Assert.Same(StartActions.create(), MainMenuController.get().mainMenu);
		Assert.Same(RateGamePanelActions.create(), MainMenuController.get().rateGameDialog);
		Assert.Same(PanelMultipleSaveLoadActions.create(), MainMenuController.get().multipleSaveLoadPanel);
		Assert.Single(EngineHost.allObjects(), go => go.GetComponent<StartActions>() != null);

		// The second run reads the choice and goes to the menu without the picker.
		GameRun.start();
		Assert.Equal("Deutsch", TORVORO.conf().language);
		bool pickerShown = false;
		Assert.True(GameRun.runUntil(() =>
		{
			pickerShown |= EngineHost.findActive("lLangName") != null;
			return MainMenuController.get() != null && MainMenuController.get().mainMenu.isActiveAndEnabled;
		}));
		Assert.False(pickerShown);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void EscapeOnTheMenuQuits()
	{
		GameRun.startToMenu();
		Assert.False(EngineHost.quitRequested);
		GameRun.run("key Escape");
		Assert.True(EngineHost.quitRequested);
	}
}
