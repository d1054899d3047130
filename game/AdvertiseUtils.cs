using UnityEngine;

/// <summary>
/// Daily limits of rewarded ads and revives. Each key counts its uses of the day in PlayerPrefs
/// ("&lt;key&gt;_count", with the day in "&lt;key&gt;_day"); a new day starts the count again.
/// </summary>
public static class AdvertiseUtils
{
	public const string ADS_REPAIR_REFUEL_DAILY = "ads_repair_refuel_daily";
	public const string ADS_REWARDS_DAILY = "ads_rewards_daily";
	public const string ADS_RESQUE_DIGGER_BY_WATCHING = "ads_resque_digger_by_watching";
	public const string ADS_RESQUE_DIGGER_BY_DIAMONDS = "ads_resque_digger_by_diamonds";

	public static bool canShowAdsFor(string key)
	{
		return getTodayCount(key) < getDailyLimit(key);
	}

	public static void incrementAdsFor(string key)
	{
		int count = getTodayCount(key) + 1;
		PlayerPrefs.SetInt(key + "_day", BelteRexV2.getTodaysDay());
		PlayerPrefs.SetInt(key + "_count", count);
		PlayerPrefs.Save();
	}

	private static int getTodayCount(string key)
	{
		if (PlayerPrefs.GetInt(key + "_day", -1) != BelteRexV2.getTodaysDay())
			return 0;
		return PlayerPrefs.GetInt(key + "_count", 0);
	}

	private static int getDailyLimit(string key)
	{
		switch (key)
		{
		case ADS_REPAIR_REFUEL_DAILY:
			return 3;
		case ADS_REWARDS_DAILY:
			return 5;
		case ADS_RESQUE_DIGGER_BY_WATCHING:
			return 3;
		case ADS_RESQUE_DIGGER_BY_DIAMONDS:
			return 5;
		}
		return 1;
	}
}
