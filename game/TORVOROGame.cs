/*
 * Static store product ids, the coin and diamond amounts paired with them, and the leaderboard and
 * achievement ids used by the service classes. None of these fields is readonly, so any code can
 * reassign them at runtime.
 */
using System.Collections.Generic;

/// <summary>
/// Store product ids with the amounts they grant, and the leaderboard and achievement ids.
/// </summary>
public static class TORVOROGame
{
	public static string IAP_REMOVE_ADS = "remove_ads";
	public static string IAP_FULL_LEVEL = "full_level";

	public static string IAP_MONEY_PACK_1 = "diamonds_pack_1";
	public static string IAP_MONEY_PACK_2 = "diamonds_pack_2";
	public static string IAP_MONEY_PACK_3 = "diamonds_pack_3";
	public static string IAP_MONEY_PACK_4 = "diamonds_pack_4";

	/// <summary>
	/// The amounts pair with the packs only by their number suffix, so IAP_MONEY_2 (300) belongs to
	/// IAP_MONEY_PACK_2.
	/// </summary>
	public static long IAP_MONEY_1 = 100;
	public static long IAP_MONEY_2 = 300;
	public static long IAP_MONEY_3 = 700;
	public static long IAP_MONEY_4 = 1500;

	public static string IAP_MONEY_SPECIAL_1_SKI = "special_pack_1";
	public static string IAP_MONEY_SPECIAL_2_SKI = "special_pack_2";
	public static string IAP_MONEY_SPECIAL_3_SKI = "special_pack_3";

	/// <summary>
	/// Each special pack has both a diamond amount here and a money amount below, matched by
	/// suffix: special_pack_2 pairs with 150 and 20000.
	/// </summary>
	public static long IAP_DIAMONDS_SPECIAL_1 = 50;
	public static long IAP_DIAMONDS_SPECIAL_2 = 150;
	public static long IAP_DIAMONDS_SPECIAL_3 = 400;

	public static long IAP_MONEY_SPECIAL_1 = 5000;
	public static long IAP_MONEY_SPECIAL_2 = 20000;
	public static long IAP_MONEY_SPECIAL_3 = 60000;

	public static string LEADERBOARD_HEIGHT = "leaderboard_height";
	public static string LEADERBOARD_MONEY = "leaderboard_money";
	public static string LEADERBOARD_SCORE = "leaderboard_score";
	public static string LEADERBOARD_DIAMOND = "leaderboard_diamond";

	/// <summary>
	/// A mutable list, so its order and content can change at runtime.
	/// </summary>
	public static List<string> ACHIEVEMENTS_LIST = new List<string>
	{
		"achievement_first_mineral",
		"achievement_first_diamond",
		"achievement_deep_digger",
		"achievement_rich_digger",
		"achievement_boss_killer",
	};
}
