/// <summary>
/// One-method contract that receives a bool saying whether rewarded ads are available.
/// </summary>
public interface RewardAdsInterface
{
	void onRewardedAdsIsUpdated(bool isAvailableRewardedAds);
}
