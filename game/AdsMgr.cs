using UnityEngine;

/// <summary>
/// The game's ad manager: the TORVOROAds singleton with the providers (TORVOROAdsBase) on its own
/// GameObject; TORVOROAds.ads() reaches it. Reward ads always open. An interstitial opens when
/// forced, or when the ads were not removed, Game.ADS_FREQU sessions have passed since the last one
/// (a start shows the first) and TORVOROConst.timeBetweenAdsInMs have passed since the last ad.
/// </summary>
public class AdsMgr : TORVOROAds
{
	private bool isAdOpen;

	private float timeScaleBeforeAd = 1f;

	protected override bool onPreOpenAds(bool isForceShow, bool isReward)
	{
		if (!isReward && !isForceShow)
		{
			if (Game.get().areAdsRemoved())
				return true;
			if (TORVOROConst.gameSessionToNextAds > 0)
			{
				TORVOROConst.gameSessionToNextAds--;
				return true;
			}
			if (getTimeInMsSinceLastShow() < TORVOROConst.timeBetweenAdsInMs)
				return true;
			TORVOROConst.gameSessionToNextAds = Game.ADS_FREQU;
		}
		isAdOpen = true;
		timeScaleBeforeAd = Time.timeScale;
		return false;
	}

	/// <summary>
	/// Showing an ad stopped the game's time; it goes on at the speed it had before.
	/// </summary>
	protected override void onCloseAds()
	{
		if (!isAdOpen)
			return;
		isAdOpen = false;
		Time.timeScale = timeScaleBeforeAd;
	}
}
