/*
 * Wraps Firebase Analytics behind static calls for the game. initFirebase starts an asynchronous
 * dependency check, and only when it reports Available is the shared firebaseInitialized flag set
 * and the user ID, sign-up property and app-open event sent. Each event-logging method returns
 * early while that flag is false, so events raised before the check finishes, or after it fails,
 * are dropped.
 */
using Firebase;
using Firebase.Analytics;
using System;
using System.Threading.Tasks;
using UnityEngine;

public class FirebaseUtils
{
	private static bool firebaseInitialized = false;
	
	public static void initFirebase()
	{
		// Release builds log only errors, and other builds log at info level.
		Firebase.FirebaseApp.LogLevel = (TORVOROConst.isRelease ? Firebase.LogLevel.Error : Firebase.LogLevel.Info);
		Action<System.Threading.Tasks.Task<Firebase.DependencyStatus>> onDependenciesChecked = delegate(Task<Firebase.DependencyStatus> task)
        {
            var dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available) {
                // Set a flag here indicating that Firebase is ready to use by your
                // application.
				firebaseInitialized = true;
				// This runs only on the Available path, so analytics setup never happens when
				// dependencies are missing.
				initFirebaseUtils();
            }
            else {
				TORVOROBaseAbstract.e(string.Format(
				    "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
				firebaseInitialized = false;
            }
		};
        // Check that all of the necessary dependencies for Firebase are present on the
		// system. If they are not, the CheckAndFixDependencies method will prompt the
		// user to install/upgrade Google Play Services.
		Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(onDependenciesChecked);
	}
	
	public static string getPushID()
	{
		// Returns "N/A" when nothing is stored under this key.
		return PlayerPrefs.GetString("firebase_token", "N/A");
	}
	
	private static void initFirebaseUtils()
	{
		FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
				
		FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);
		FirebaseAnalytics.SetUserProperty(FirebaseAnalytics.UserPropertySignUpMethod, "Android");
		
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventAppOpen, FirebaseAnalytics.ParameterContent, SystemInfo.deviceUniqueIdentifier);
	}
	
	public static void sendEventStartGame()
	{
		if (!firebaseInitialized) {
			return;
		}
		// The key defaults to -1 on a fresh install, and 100 is stored after sending, so the event
		// fires once per stored preferences.
		if (PlayerPrefs.GetInt("wasFirstOpenForBase", -1) > 0) {
			return;
		}
		
		PlayerPrefs.SetInt("wasFirstOpenForBase", 100);
		// Saving right away keeps the marker even if the app quits before preferences are
		// otherwise written.
		PlayerPrefs.Save();
		
		TORVOROBaseAbstract.i("First Open Event - sendEventStartGame");
		FirebaseAnalytics.LogEvent ("firstFullGameOpen", getDefaultParameters ());
	}
	
	public static void successWatchingRewardAds()
	{
		if (!firebaseInitialized) {
			return;
		}
		
		FirebaseAnalytics.LogEvent ("successWatchingRewardAds", getDefaultParameters ());
	}
	
	public static void startWatchingRewardAds()
	{
		if (!firebaseInitialized) {
			return;
		}
		
		FirebaseAnalytics.LogEvent ("startWatchingRewardAds", getDefaultParameters ());
	}
	
	/// <summary>
	/// The start-game and reward-ad events share these three fields, and the purchase event repeats
	/// them alongside its own.
	/// </summary>
	public static Parameter[] getDefaultParameters ()
	{
		return new Parameter[] {
			new Parameter("userID", SystemInfo.deviceUniqueIdentifier),
			new Parameter("country", Game.get().countryCode),
			new Parameter("systemVersion", "Android")
		};
	}
	
	/// <summary>
	/// Currency falls back to "PLN" when the caller omits it.
	/// </summary>
	public static void logPurchaseEvent(float amount, string ski, string currency = "PLN")
	{
		if (!firebaseInitialized) {
			return;
		}
		
		Parameter[] parameters = {
			new Parameter("userID", SystemInfo.deviceUniqueIdentifier),
			new Parameter("value", amount),
			new Parameter("ski", ski),
			new Parameter("currency", currency),
			new Parameter("country", Game.get().countryCode),
			new Parameter("systemVersion", "Android")
		};

		FirebaseAnalytics.LogEvent("purchaseEvent", parameters);
	}
}
