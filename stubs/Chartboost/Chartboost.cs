// Stand-in for ChartboostSDK.Chartboost (Chartboost ads SDK; not rebuilt): caching an ad succeeds at
// once and raises its did-cache event. Showing a cached ad asks the should-display handler, prints
// "ad shown: <kind>", then raises display; an interstitial's close and dismiss follow before it
// returns, a rewarded video's completion with rewardedVideoReward, close and dismiss on a later
// frame (UnityThreadHelper's dispatcher), as the SDK reports its end. With auto-cache on, the shown
// ad is cached again. Showing an ad that is not cached raises its did-fail-to-load event. Handlers
// of objects destroyed since they subscribed (an earlier run of the program in the same process,
// EngineHost.reset) are dropped before an ad is cached or shown.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ChartboostSDK
{
	public class Chartboost
	{
		/// <summary>The reward amount passed to didCompleteRewardedVideo.</summary>
		public static int rewardedVideoReward = 1;

		private static readonly HashSet<string> cachedInterstitials = new HashSet<string>();
		private static readonly HashSet<string> cachedRewardedVideos = new HashSet<string>();
		private static bool autoCacheAds = true;
		private static bool shouldPauseClickForConfirmation;
		private static bool unityPaused;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation> didClickInterstitial;
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
		public static event Action<CBLocation> didDismissMoreApps;
		public static event Action<CBLocation> didCloseMoreApps;
		public static event Action<CBLocation> didClickMoreApps;
		public static event Action<CBLocation> didCacheMoreApps;
		public static event Func<CBLocation, bool> shouldDisplayMoreApps;
		public static event Action<CBLocation> didDisplayMoreApps;

		public static event Action<CBLocation, CBClickError> didFailToRecordClick;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;
		public static event Action<CBLocation> didClickRewardedVideo;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didDisplayRewardedVideo;

		public static event Action<CBLocation> didCacheInPlay;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInPlay;

		public static event Action didPauseClickForConfirmation;
		public static event Action<CBLocation> willDisplayVideo;

		public static void setAutoCacheAds(bool autoCache)
		{
			autoCacheAds = autoCache;
		}

		public static void setShouldPauseClickForConfirmation(bool shouldPause)
		{
			shouldPauseClickForConfirmation = shouldPause;
		}

		/// <summary>Records whether the SDK holds the game paused for an ad view.</summary>
		public static void doUnityPause(bool pause, bool setTimeScale)
		{
			unityPaused = pause;
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return cachedInterstitials.Contains(location.ToString());
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return cachedRewardedVideos.Contains(location.ToString());
		}

		public static void cacheInterstitial(CBLocation location)
		{
			dropDestroyedHandlers();
			cachedInterstitials.Add(location.ToString());
			if (didCacheInterstitial != null)
				didCacheInterstitial(location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			dropDestroyedHandlers();
			cachedRewardedVideos.Add(location.ToString());
			if (didCacheRewardedVideo != null)
				didCacheRewardedVideo(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			dropDestroyedHandlers();
			if (!hasInterstitial(location)) {
				if (didFailToLoadInterstitial != null)
					didFailToLoadInterstitial(location, CBImpressionError.NoAdFound);
				return;
			}
			if (shouldDisplayInterstitial != null && !shouldDisplayInterstitial(location))
				return;
			cachedInterstitials.Remove(location.ToString());
			Console.WriteLine("ad shown: chartboost interstitial");
			if (didDisplayInterstitial != null)
				didDisplayInterstitial(location);
			if (didCloseInterstitial != null)
				didCloseInterstitial(location);
			if (didDismissInterstitial != null)
				didDismissInterstitial(location);
			if (autoCacheAds)
				cacheInterstitial(location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			dropDestroyedHandlers();
			if (!hasRewardedVideo(location)) {
				if (didFailToLoadRewardedVideo != null)
					didFailToLoadRewardedVideo(location, CBImpressionError.NoAdFound);
				return;
			}
			if (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location))
				return;
			cachedRewardedVideos.Remove(location.ToString());
			Console.WriteLine("ad shown: chartboost rewarded video");
			if (willDisplayVideo != null)
				willDisplayVideo(location);
			if (didDisplayRewardedVideo != null)
				didDisplayRewardedVideo(location);
			UnityThreadHelper.Dispatcher.Dispatch(() => {
				dropDestroyedHandlers();
				if (didCompleteRewardedVideo != null)
					didCompleteRewardedVideo(location, rewardedVideoReward);
				if (didCloseRewardedVideo != null)
					didCloseRewardedVideo(location);
				if (didDismissRewardedVideo != null)
					didDismissRewardedVideo(location);
				if (autoCacheAds)
					cacheRewardedVideo(location);
			});
		}

		private static void dropDestroyedHandlers()
		{
			foreach (FieldInfo f in typeof(Chartboost).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			{
				Delegate d = f.GetValue(null) as Delegate;
				if (d == null)
					continue;
				foreach (Delegate h in d.GetInvocationList())
				{
					if (h.Target is UnityEngine.Object o && o == null)
						d = Delegate.Remove(d, h);
				}
				f.SetValue(null, d);
			}
		}
	}
}
