/*
 * Exercises the game's online features against a local HTTP server that the game reaches as its
 * proxy. These are the connection probe, feedback upload, gifts, data and translation download,
 * purchase validation, ads and local notifications. xUnit builds a new instance per test. The
 * constructor therefore points both proxy settings at the server and captures the engine log into
 * a string, and Dispose puts the proxy, the environment variable and the log hook back and clears
 * localizableBytes. Some tests start a server of their own on a temporary copy of the data files,
 * to change what it serves or to record its requests. Offline play is produced by proxying to a
 * port nothing answers.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UTNotifications;
using Xunit;

/// <summary>
/// The online jobs against the stand-in server (stubs/Server): the one CI starts on
/// GAME_SERVER_PORT, or else one started here. Each test points the game's web requests at it as
/// their proxy, and back after; "offline" is a proxy on a closed port. The other tests stay offline.
/// </summary>
public class OnlineTests : IDisposable
{
	/// <summary>
	/// This is static, so the server chosen for the first test is reused by every later instance in
	/// the process.
	/// </summary>
	private static string server;
	private const string closed = "http://127.0.0.1:9";
	/// <summary>
	/// Field initializers run before the constructor changes these settings, so Dispose has the
	/// earlier values to restore.
	/// </summary>
	private readonly IWebProxy savedProxy = WebRequest.DefaultWebProxy;
	private readonly string savedEnv = Environment.GetEnvironmentVariable("http_proxy");
	private readonly Action<string, string> savedLog = EngineHost.onLog;
	/// <summary>
	/// Every engine log line is collected here. The purchase, ads and notification tests search it.
	/// </summary>
	private string log = string.Empty;

	public OnlineTests()
	{
		string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		// The port from the environment is used only when no server has been chosen yet.
		if (server == null && !string.IsNullOrEmpty(port))
			server = "http://127.0.0.1:" + port;
		if (server == null)
		{
			// Port 0 is passed, and the port actually in use is read back from s.port. The server
			// writes its output to TextWriter.Null, so nothing is recorded.
			StandInServer s = new StandInServer(0, Path.Combine(AppContext.BaseDirectory, "data"),
				Path.Combine(Path.GetTempPath(), "digger-server-tests"), TextWriter.Null);
			s.start();
			server = "http://127.0.0.1:" + s.port;
		}
		useProxy(server);
		EngineHost.onLog = (level, text) => log += text + "\n";
	}

	public void Dispose()
	{
		WebRequest.DefaultWebProxy = savedProxy;
		Environment.SetEnvironmentVariable("http_proxy", savedEnv);
		EngineHost.onLog = savedLog;
		// Clearing localizableBytes keeps translations loaded in one test out of the next one.
		TORVOROConst.localizableBytes = null;
	}

	/// <summary>
	/// The game's WebClient and HttpWebRequest take the default proxy, the engine's WWW the setting.
	/// </summary>
	private static void useProxy(string url)
	{
		// Both settings are needed because the game's requests go through two HTTP paths.
		WebRequest.DefaultWebProxy = new WebProxy(url);
		Environment.SetEnvironmentVariable("http_proxy", url);
	}

	private static string fetch(string url)
	{
		// The fetch also goes through the server as a proxy. The feedback URL under the api host
		// is therefore answered by the local server. Result blocks until the body arrives.
		using (HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy(server), UseProxy = true }))
			return client.GetStringAsync(url).Result;
	}

	private static bool shows(string text)
	{
		foreach (GameObject go in EngineHost.allObjects())
		{
			UILabel label = go.GetComponent<UILabel>();
			// Only active labels count, so a closed dialog that still holds the text does not
			// match.
			if (label != null && go.activeInHierarchy && label.text == text)
				return true;
		}
		return false;
	}

	/// <summary>
	/// A first run to the menu; the server's gift comes in a dialog shortly after the menu starts.
	/// </summary>
	private static void toMenu()
	{
		GameRun.startToMenu();
		// The gift dialog reports +25. runUntil is given no limit here, so it uses GameRun's own.
		Assert.True(GameRun.runUntil(() => shows("dialog_gifts_received +25")));
	}

	private static FeedbackUI openFeedback(string email, string text)
	{
		// The script commands run in order: open the form, then type into the email field and the
		// feedback field.
		GameRun.run("tap btnFeedback", "type tvEmail " + email, "type tvFeedback " + text);
		return EngineHost.findActive("FeedbackUI").GetComponent<FeedbackUI>();
	}

	[Fact]
	public void TheProbeFollowsTheServerAndOfflineFeedbackSaysSo()
	{
		toMenu();
		Assert.True(TORVOROConst.isInternetConnection);

		useProxy(closed);
		// After the proxy switch, the probe must run again to notice that requests now fail.
		TORVORO.checkInternetConnection();
		Assert.False(TORVOROConst.isInternetConnection);
		openFeedback("player@example.com", "The drill is fine.");
		GameRun.tap("btnSend");
		// Send checks the connection flag first and shows the no-internet dialog instead of
		// uploading.
		Assert.True(shows("dialog_no_internet"));

		// The sender itself reports the failure too.
		bool? sent = null;
		// sent starts as null, so the assert also fails if the callback is never called at all.
		EngineHost.findActive("FeedbackUI").GetComponent<DiggerFeedbackScript>().sendFeedback(() => "The drill is fine.", ok => sent = ok);
		Assert.False(sent);
	}

	[Fact]
	public void FeedbackIsUploadedWithTheLogAndKeptByTheServer()
	{
		toMenu();
		// A fresh Guid makes the text unique, so it can only match the file written by this run.
		string text = "Feedback " + Guid.NewGuid().ToString("N");
		openFeedback("player@example.com", text);
		GameRun.tap("btnSend");
		Assert.True(GameRun.runUntil(() => shows("dialog_send_feedback_success")));

		// The server keeps each upload in a directory named after the device id.
		string dir = "http://api.gamestudio.example/FEEDBACK/logs/DiggerMachine_" + SystemInfo.deviceUniqueIdentifier + "/";
		Assert.Contains(text, fetch(dir + "description.html"));
		// The uploaded log starts with two newlines and a ===== line, and it contains the NEW LOG
		// FILE marker.
		Assert.StartsWith("\n\n=====", fetch(dir + "logs.log"));
		Assert.Contains("NEW LOG FILE", fetch(dir + "logs.log"));
		// After a successful send, the text is no longer kept as the feedback draft.
		Assert.DoesNotContain(text, PlayerPrefs.GetString("latest_feedback"));
	}

	[Fact]
	public void FeedbackWithAnEmptyOrMissingLogFails()
	{
		toMenu();
		string logFile = TORVOROConst.gameSavePath + "logs.log";
		// An empty log file is enough to make the send fail.
		File.WriteAllBytes(logFile, new byte[0]);
		openFeedback("player@example.com", "The drill is fine.");
		GameRun.tap("btnSend");
		Assert.True(GameRun.runUntil(() => shows("dialog_send_feedback_failed")));

		// OK closes the failure dialog. The same form can then be sent again with the log file
		// gone.
		GameRun.tap("btnOK");
		File.Delete(logFile);
		GameRun.tap("btnSend");
		Assert.True(GameRun.runUntil(() => shows("dialog_send_feedback_failed")));
	}

	[Fact]
	public void ABadEmailIsRefusedAndTheDraftKept()
	{
		toMenu();
		FeedbackUI ui = openFeedback("not-an-email", "The drill is fine.");
		GameRun.tap("btnSend");
		// The email format is checked before any request is made, and the settings message is
		// shown.
		Assert.True(shows("settingsui_wrong_email_format"));

		ui.onClickClose();
		// Closing keeps the email in latest_email. Opening the form again restores the feedback
		// text.
		Assert.Equal("not-an-email", PlayerPrefs.GetString("latest_email"));
		GameRun.run("tap btnFeedback");
		Assert.Equal("The drill is fine.", ui.tvFeedback.text);
	}

	[Fact]
	public void GiftsAreGivenOnce()
	{
		toMenu();
		// The gift adds 25 to activeCoins.
		Assert.Equal(25, Game.config().activeCoins);

		// The next start asks again; the gift was given.
		GameRun.start();
		Assert.True(GameRun.runUntil(() => MainMenuController.get() != null && MainMenuController.get().mainMenu.isActiveAndEnabled));
		GameRun.frames(60);
		Assert.Equal(25, Game.config().activeCoins);
	}

	[Fact]
	public void DownloadedDataIsReadIntoConfigAtEachStart()
	{
		int[] baseCost = Config.BASE_COST_VALUE;
		float[] partCost = Config.PART_ONE_COST;
		try
		{
			// With both arrays emptied first, matching the saved values proves they were refilled
			// from the download.
			Config.BASE_COST_VALUE = new int[0];
			Config.PART_ONE_COST = new float[0];
			toMenu();
			// The downloaded data is kept under persistentDataPath/data.
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "data", "Digger2 - Diggers.save")));
			Assert.Equal(baseCost, Config.BASE_COST_VALUE);
			Assert.Equal(partCost, Config.PART_ONE_COST);
			// -1 is the default returned when the key is missing, so 30 shows the value came from
			// the data.
			Assert.Equal(30, TORVORO.data().getInt("NEW_LIFE_COST", -1));

			// Offline, the next start reads the kept copy.
			Config.BASE_COST_VALUE = new int[0];
			// Offline, the arrays must be refilled from the kept copy, because the probe reports
			// no connection.
			useProxy(closed);
			GameRun.start();
			Assert.True(GameRun.runUntil(() => MainMenuController.get() != null && MainMenuController.get().mainMenu.isActiveAndEnabled));
			Assert.False(TORVOROConst.isInternetConnection);
			Assert.Equal(baseCost, Config.BASE_COST_VALUE);
		}
		finally
		{
			// finally restores the arrays even when an assert fails, so later tests see the
			// original costs.
			Config.BASE_COST_VALUE = baseCost;
			Config.PART_ONE_COST = partCost;
		}
	}

	[Fact]
	public void TheDataCheckSendsTheLoginInItsBodyAndAFailedDownloadKeepsTheVersion()
	{
		string data = serverDataCopy();
		// Without the world file on the server, part of the download fails.
		File.Delete(Path.Combine(data, "Digger2 - World0.txt"));
		StringWriter requests = new StringWriter();
		// Synchronized serializes writes to the StringWriter, so request lines written from more
		// than one thread do not mix.
		StandInServer s = new StandInServer(0, data, data, TextWriter.Synchronized(requests));
		s.start();
		useProxy("http://127.0.0.1:" + s.port);
		toMenu();
		s.stop();
		// Each request line shows the query and the status. The login must not appear in any of
		// them.
		Assert.Contains("checkVersion.php?game=DiggerMachine&data=1&localization=1 -> 200", requests.ToString());
		Assert.DoesNotContain("password", requests.ToString());
		// A new game's version stays, so the next start asks for the data again.
		Assert.Equal(1, TORVORO.conf().apiSaveVersion);
	}

	[Fact]
	public void DownloadedTranslationsReachTheLabels()
	{
		string data = serverDataCopy();
		// Appends a row for the key dialog_title_info with three translations. The first,
		// Information, must reach a label.
		File.AppendAllText(Path.Combine(data, "Localization - Localization.txt"), "dialog_title_info,Information,Hinweis,Informacja\n");
		StandInServer s = new StandInServer(0, data, data, TextWriter.Null);
		s.start();
		useProxy("http://127.0.0.1:" + s.port);
		toMenu();
		s.stop();
		Assert.True(shows("Information"));
	}

	/// <summary>
	/// A copy of the stand-in server's data files, for a server of the test's own.
	/// </summary>
	private static string serverDataCopy()
	{
		// A new Guid per call gives each test's server its own directory.
		string data = Path.Combine(Path.GetTempPath(), "digger-server-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
			File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
		return data;
	}

	[Fact]
	public void PurchaseValidationIsRefused()
	{
		toMenu();
		bool? valid = null;
		TORVORODataRequestUtils.validatePurchase("token", TORVOROGame.IAP_MONEY_PACK_1, ok => valid = ok);
		Assert.True(GameRun.runUntil(() => valid != null));
		// The server answers {"result":"false"}. The callback gets false, and the raw answer is in
		// the log.
		Assert.False(valid.Value);
		Assert.Contains("{\"result\":\"false\"}", log);
	}

	[Fact]
	public void RewardAdsPayAndInterstitialsWaitBetweenSessions()
	{
		toMenu();
		// Reaching the menu has already shown one interstitial, as the log line shows.
		Assert.Contains("SHOWING INTERSTITIAL ADS", log);
		bool? rewarded = null;
		Game.get().onShowRewardAds(ok => rewarded = ok);
		// The reward ad completes at once with true, and the clock is back at 1 afterwards.
		Assert.True(rewarded);
		Assert.Equal(1f, Time.timeScale);

		log = string.Empty;
		// With gameSessionToNextAds at 0, opening an interstitial must log nothing.
		TORVOROConst.gameSessionToNextAds = 0;
		TORVOROAds.ads().openInterstitialAds();
		Assert.DoesNotContain("SHOWING INTERSTITIAL ADS", log);
	}

	[Fact]
	public void TheComeBackNoticeIsScheduledForTheNextAfternoonAndHandledWhenTapped()
	{
		toMenu();
		LocalNotificationUtils notices = LocalNotificationUtils.get();
		long now;
		// The loop repeats if the minute changes midway. That way the pref, the schedule and now
		// all use the same minute.
		do
		{
			now = BelteRexV2.getTimeInMinutesAsInt();
			PlayerPrefs.SetInt("time_LastGameOpen", (int)now - 60);
			notices.updateLocalNotification();
		} while (now != BelteRexV2.getTimeInMinutesAsInt());
		// A day after the last start, moved to 15:00 when it would come earlier in the day.
		int hour = new DateTime(2010, 1, 1).AddMinutes(now + 1380).Hour;
		ScheduledNotification comeBack = Manager.Instance.Scheduled.Find(n => n.id == (int)DiggerNotificationType.DailyComeBack);
		Assert.Equal((1380 + (hour < 15 ? (15 - hour) * 60 : 0)) * 60, comeBack.triggerInSeconds);
		// At this point the come-back notice is the only one scheduled.
		Assert.Single(Manager.Instance.Scheduled);

		// The free-diamonds notice once today's reward ads are used up.
		for (int i = 0; i < 5; i++)
			AdvertiseUtils.incrementAdsFor(AdvertiseUtils.ADS_REWARDS_DAILY);
		notices.updateLocalNotification();
		Assert.Contains(Manager.Instance.Scheduled, n => n.id == (int)DiggerNotificationType.DailyFreeDiamondsAds);

		// Turning notifications off empties the schedule.
		Game.get().areNotificationEnabled = false;
		Assert.Empty(Manager.Instance.Scheduled);
		Game.get().areNotificationEnabled = true;
		// Simulates a tap on the come-back notice. The handler logs its id by name.
		Manager.Instance.clickNotification((int)DiggerNotificationType.DailyComeBack);
		Assert.Contains("Open via local notification with id: DailyComeBack", log);
	}
}
