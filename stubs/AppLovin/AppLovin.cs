// Stand-in for AppLovin (AppLovin ads SDK; not rebuilt): preloading succeeds at once. Events go, as
// in the SDK, by SendMessage("onAppLovinEventReceived", text) to the object named in
// SetUnityAdListener: LOADEDINTER / LOADEDREWARDED on a load; showing a loaded ad prints
// "ad shown: <kind>" and sends DISPLAYEDINTER, HIDDENINTER or DISPLAYEDREWARDED, REWARDAPPROVED,
// HIDDENREWARDED before it returns.
using System;
using UnityEngine;

public class AppLovin
{
	private static readonly AppLovin defaultPlugin = new AppLovin();
	private static string sdkKey;
	private static bool initialized;
	private static string listenerName;
	private static bool interstitialLoaded;
	private static bool rewardedLoaded;

	public static AppLovin getDefaultPlugin()
	{
		return defaultPlugin;
	}

	public static void SetSdkKey(string key)
	{
		sdkKey = key;
	}

	public static void InitializeSdk()
	{
		initialized = true;
	}

	public static void SetUnityAdListener(string gameObjectName)
	{
		listenerName = gameObjectName;
	}

	public static bool HasPreloadedInterstitial(string zoneId)
	{
		return interstitialLoaded;
	}

	public static bool IsIncentInterstitialReady(string zoneId)
	{
		return rewardedLoaded;
	}

	public static void PreloadInterstitial(string zoneId)
	{
		interstitialLoaded = true;
		Send("LOADEDINTER");
	}

	public static void LoadRewardedInterstitial(string zoneId)
	{
		rewardedLoaded = true;
		Send("LOADEDREWARDED");
	}

	public static void ShowInterstitial()
	{
		if (!interstitialLoaded) {
			Send("LOADINTERFAILED");
			return;
		}
		interstitialLoaded = false;
		Console.WriteLine("ad shown: applovin interstitial");
		Send("DISPLAYEDINTER");
		Send("HIDDENINTER");
	}

	public static void ShowRewardedInterstitial()
	{
		if (!rewardedLoaded) {
			Send("LOADREWARDEDFAILED");
			return;
		}
		rewardedLoaded = false;
		Console.WriteLine("ad shown: applovin rewarded video");
		Send("DISPLAYEDREWARDED");
		Send("REWARDAPPROVED");
		Send("HIDDENREWARDED");
	}

	private static void Send(string ev)
	{
		if (listenerName == null)
			return;
		GameObject listener = GameObject.Find(listenerName);
		if (listener != null)
			listener.SendMessage("onAppLovinEventReceived", ev, SendMessageOptions.DontRequireReceiver);
	}
}
