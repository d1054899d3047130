/*
 * Each test starts on a fresh data folder at the menu, taps named buttons, then checks the game's
 * config objects, console output, or what survives restartTo, which boots again on the same
 * folder. Some actions only print (store links, mail, leaderboard and achievement notices), so
 * printed captures the console around them. Several tests set static flags such as
 * TORVOROConst.isInternetConnection or isRelease directly, as the connectivity probe would.
 * GameRun's assembly attribute turns off parallel runs, so these shared statics are seen by one
 * test at a time.
 */
using System;
using System.IO;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The main menu's jobs, tapped as a player would, and the rules they rest on. Jobs that need the
/// network set the connectivity flag as the probe does when it gets an answer.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Swaps Console.Out for a StringWriter for the length of the action and returns everything
	/// written meanwhile. The finally block restores the old writer even when an assertion inside
	/// the action throws.
	/// </summary>
	private static string printed(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(old);
		}
		return output.ToString();
	}

	/// <summary>
	/// The next start on the same data folder, up to the given panel of the menu.
	/// </summary>
	private static void restartTo(Func<MainMenuController, TORVOROGuiPanelInterface> panel)
	{
		GameRun.start();
		// MainMenuController.get() is called again on every frame because it stays null until the
		// new start has loaded the menu.
		Assert.True(GameRun.runUntil(() => MainMenuController.get() != null && panel(MainMenuController.get()).isActiveAndEnabled));
	}

	private static void restartToMenu()
	{
		restartTo(menu => menu.mainMenu);
	}

	[Fact]
	public void SettingsTogglesFlipTheirSettingAndTheMusicAndSurviveARestart()
	{
		GameRun.startToMenu();
		GameRun.tap("openSettings");
		// One tap on each toggle turns all four settings off from their first-run state, which the
		// asserts after the restart rely on.
		foreach (string toggle in new[] { "toggleSound", "toggleMusic", "toggleVibrate", "toggleNotifications" })
			GameRun.tap(toggle);
		int played = MasterAudio.SoundsPlayed;
		// With music off, one more tap turns it on and must play exactly one sound, the menu
		// music; the tap after that puts music back off.
		GameRun.tap("toggleMusic");
		Assert.Equal("music_menu", MasterAudio.LastSoundPlayed);
		Assert.Equal(played + 1, MasterAudio.SoundsPlayed);
		GameRun.tap("toggleMusic");

		restartToMenu();
		Assert.False(Game.config().isSound);
		Assert.False(Game.config().isMusic);
		Assert.False(TORVORO.conf().isVibrate);
		Assert.False(Game.get().areNotificationEnabled);
		GameRun.tap("openSettings");
		Assert.Null(EngineHost.findActive("btnEnable"));
	}

	[Fact]
	public void LanguagePanelListsTheLanguagesAndTheChoiceIsSetEverywhere()
	{
		GameRun.startToMenu();
		GameRun.tap("openSettings");
		GameRun.tap("openLanguagePanel");
		// Expects one active clone of the button template for each entry of mLanguages; the hidden
		// template itself lacks the (Clone) suffix and is not counted.
		Assert.Equal(TORVOROLocalization.mLanguages.Length, EngineHost.allObjects().FindAll(go => go.name == "oneButtonLang(Clone)" && go.activeInHierarchy).Count);
		GameRun.tap("Polski");
		Assert.True(MainMenuController.get().settingsPanel.isActiveAndEnabled);
		Assert.Equal("Polski", Localization.language);
		// The default-language label on the settings panel updates only after frames run, hence
		// the ten frames before its text is read.
		GameRun.frames(10);
		Assert.Equal("Polski", MainMenuController.get().settingsPanel.GetComponentInChildren<TORVOROButtonDefaultLanguageScript>().tvText.text);

		restartToMenu();
		Assert.Equal("Polski", TORVORO.conf().language);
		Assert.Equal("Polski", Game.config().language);
	}

	[Fact]
	public void AboutOpensAndTheWikiShowsOnlyFoundMinerals()
	{
		GameRun.startToMenu();
		MainMenuController menu = MainMenuController.get();
		GameRun.tap("openAbout");
		Assert.True(menu.aboutMenu.isActiveAndEnabled);
		UICamera.simulateClick(menu.aboutMenu.btnClose.gameObject);
		Assert.True(menu.mainMenu.isActiveAndEnabled);

		// Marks copper as found. The first wiki row then shows copper's name in its second slot,
		// while the mineral in the first slot stays unknown.
		Game.config().checkWikiMineralForAndSet(MineralType.mineralCopper);
		GameRun.tap("openWikiMinerals");
		TwoWikiMinerals row = EngineHost.findActive("wikiRow1").GetComponent<TwoWikiMinerals>();
		Assert.Equal(Config.getMineralName((int)MineralType.mineralCopper, 0), row.two.tvTitle.text);
		Assert.Equal("wiki_title_unknown", row.one.tvTitle.text);
	}

	[Fact]
	public void RatingOpensTheStoreAndTheRateDialogAsksADayAfterTheLastAsk()
	{
		GameRun.startToMenu();
		string output = printed(() =>
		{
			GameRun.tap("onRateApp");
			GameRun.tap("onClickOurApps");
		});
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", output);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=", output);

		TORVOROSavableGameConfig conf = TORVORO.conf();
		// Times are in minutes: an ask exactly one day (1440) ago is refused, while one 1442
		// minutes ago is allowed.
		long now = BelteRexV2.getTimeInMinutes();
		conf.timeLastShowRateAppDialog = now - 60 * 24;
		Assert.False(conf.canShowRateDialog());
		conf.timeLastShowRateAppDialog = now - 60 * 24 - 2;
		Assert.True(conf.canShowRateDialog());
		// Saved so that the next start reads the old ask time and opens the rate dialog by itself.
		Game.get().saveConfig();

		restartTo(menu => menu.rateGameDialog);
		Assert.True(Game.config().rateAppLastTime > 0);
		GameRun.tap("btnLater");
		Assert.False(TORVORO.conf().canShowRateDialog());
		// The ask time is pushed back past a day again so that the dialog can be shown directly
		// for the Never path.
		TORVORO.conf().timeLastShowRateAppDialog = now - 60 * 24 - 2;
		MainMenuController.get().showRateDialog();
		GameRun.tap("btnNever");
		Assert.True(TORVORO.conf().wasRateClicked);
		Assert.False(TORVORO.conf().canShowRateDialog());
	}

	[Fact]
	public void FeedbackGoesToTheMailWithTheDeviceInfo()
	{
		GameRun.startToMenu();
		string output = printed(() => GameRun.tap("onSendFeedback"));
		// The expected subject carries the device info string joined with spaces, the same way the
		// game builds it.
		Assert.Contains("SendMail: to=feedback@studio.example subject=Digger Machine - feedback (" + BelteRexV2.getDeviceInfoString(" ") + ")", output);
	}

	[Fact]
	public void SignInRegistersTheAchievementsAndScoresGoOnlyOverAStoredOne()
	{
		GameRun.startToMenu();
		// With the connection flag set but no one signed in, the leaderboard tap only prints a
		// sign-in notice.
		TORVOROConst.isInternetConnection = true;
		Assert.Contains("leaderboards need a sign-in", printed(() => GameRun.tap("openLeaderBoard")));
		GameRun.tap("signInOrOut");
		Assert.True(Game.get().isPlayerConnected());
		// Sign-in must register every id of ACHIEVEMENTS_LIST in the settings' achievement list.
		foreach (string id in TORVOROGame.ACHIEVEMENTS_LIST)
			Assert.Contains(UltimateMobileSettings.Instance.Achievements, a => a.id == id);
		Assert.Contains(TORVOROGame.ACHIEVEMENTS_LIST[0] + ": locked", printed(() => GameRun.tap("openAchievements")));
		GameRun.frames(10);
		Assert.Equal(Game.get().getUsername(), EngineHost.findActive("lUserName").GetComponent<UILabel>().text);

		// With isRelease on and no score stored, submitAndCheckScore sends nothing and the lookup
		// stays null. Once 100 is stored, 150 goes through and replaces it.
		TORVOROConst.isRelease = true;
		Game.get().submitAndCheckScore(LeaderboardType.TYPE_SCORE, 50);
		Assert.Null(Game.get().getLeaderboardScoreFor(TORVOROGame.LEADERBOARD_SCORE));
		Game.get().submitScoreFor(TORVOROGame.LEADERBOARD_SCORE, 100);
		Game.get().submitAndCheckScore(LeaderboardType.TYPE_SCORE, 150);
		Assert.Equal(150, Game.get().getLeaderboardScoreFor(TORVOROGame.LEADERBOARD_SCORE).LongScore);
		// Reset right away because the flag is static and later tests see it.
		TORVOROConst.isRelease = false;

		// A mineral found in play: the next start of the menu unlocks its achievement.
		Game.config().checkWikiMineralForAndSet(MineralType.mineralCOAL);
		// Reloading scene 1 counts as the next start of the menu, which checks the minerals found
		// and unlocks the first achievement for coal.
		SceneManager.LoadScene(1);
		GameRun.frames(3);
		Assert.Contains(TORVOROGame.ACHIEVEMENTS_LIST[0] + ": unlocked", printed(() => GameRun.tap("openAchievements")));
	}

	[Fact]
	public void PurchasesGrantOnlyWhatTheStoreReportsPaidAndAlwaysSave()
	{
		GameRun.startToMenu();
		long diamonds = Game.getDiamonds();
		GameRun.tap("openShoop");
		GameRun.tap("btnBuyPack1");
		// By default the store reports no payment, so the first buy adds nothing and shows the
		// failed-purchase dialog. The full version then stays unbought, and restore finds nothing.
		Assert.Equal(diamonds, Game.getDiamonds());
		Assert.Equal("dialog_purchase_failed", EngineHost.findActive("tvMessage").GetComponent<UILabel>().text);
		GameRun.tap("btnOK");
		GameRun.tap("onBuyFullVersion");
		GameRun.frames(10);
		Assert.False(Game.config().isFullVersionBought);
		Assert.Contains("nothing to restore", printed(() => GameRun.tap("onRestorePurchases")));

		// testMakeNextPurchasePay lets the next purchase of the named product succeed, which adds
		// IAP_MONEY_1 diamonds.
		UM_InAppPurchaseManager.testMakeNextPurchasePay(TORVOROGame.IAP_MONEY_PACK_1);
		GameRun.tap("btnBuyPack1");
		Assert.Equal(diamonds + TORVOROGame.IAP_MONEY_1, Game.getDiamonds());
		long saves = TORVORO.conf().saveSync;
		UM_InAppPurchaseManager.testMakeNextPurchasePay("unknown_product");
		// An unknown product grants nothing, yet onPurchaseItem still saves once, as the rise of
		// one in saveSync shows.
		Game.get().onPurchaseItem("unknown_product", null);
		Assert.Equal(diamonds + TORVOROGame.IAP_MONEY_1, Game.getDiamonds());
		Assert.Equal(saves + 1, TORVORO.conf().saveSync);

		restartToMenu();
		Assert.Equal(diamonds + TORVOROGame.IAP_MONEY_1, Game.getDiamonds());
	}

	[Fact]
	public void RewardVideoAddsDiamondsAndItsButtonFollowsTheConnection()
	{
		GameRun.startToMenu();
		UIButton button = EngineHost.findActive("onShowAds").GetComponent<UIButton>();
		TORVOROConst.isInternetConnection = false;
		// The button follows the flag only as frames run, so 20 frames pass after each change
		// before its state is read.
		GameRun.frames(20);
		Assert.False(button.isEnabled);
		TORVOROConst.isInternetConnection = true;
		GameRun.frames(20);
		Assert.True(button.isEnabled);

		long diamonds = Game.getDiamonds();
		GameRun.tap("onShowAds");
		Assert.Equal(diamonds + Config.DIAMOND_FOR_ADS, Game.getDiamonds());
		// The congratulations stay up and the menu's clock stopped until the player closes them.
		Assert.True(AdsChartboost.ads().congratsDialog.activeSelf);
		AdsChartboost.ads().closeADSByUser();
		// Once the user has closed the ad, the menu answers taps again and the full-version tap
		// reaches the store.
		Assert.Contains("Store: purchase", printed(() => GameRun.run("tap onBuyFullVersion", "wait 10")));
		restartToMenu();
		Assert.Equal(diamonds + Config.DIAMOND_FOR_ADS, Game.getDiamonds());
	}

	[Fact]
	public void CloudSyncCannotLoadSignedOutAndBringsBackTheSavedSnapshot()
	{
		GameRun.startToMenu();
		TORVOROConst.isInternetConnection = true;
		GameRun.tap("openSyncUI");
		// While signed out, loading the online state only prints a refusal.
		Assert.Contains("Can't load online game state", printed(() => GameRun.tap("loadOnlineGameState")));

		GameRun.tap("signInOrOut");
		Game.config().activeCoins = 77;
		Game.get().saveConfig();
		GameRun.tap("saveOnlineGameState");
		// Saving writes a snapshot file under the persistent data path. Loading it then restores
		// the 77 coins saved before, replacing the later 5.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "savedgames", "Save-Only-Android.snap")));
		Game.config().activeCoins = 5;
		Game.get().saveConfig();
		GameRun.tap("loadOnlineGameState");
		Assert.Equal(77, Game.config().activeCoins);
	}
}
