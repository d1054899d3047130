using System;
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;

/// <summary>
/// The player's config, kept across save slots and written by DiggerUtils: records, diamonds, the
/// minerals found for the wiki, the passed missions and the settings. The static part holds the
/// game's tables: costs, values and the maximums per part level.
/// </summary>
[Serializable]
public class Config : BelteRex.ConfigStandard
{
	#region Tables

	public static int MAX_WORLD_X = 100;
	public static int MAX_WORLD_Y = 10000;

	public static int BUTTON_ACTIONS_COUNT = 3;

	public static int NEW_LIFE_COST = 30;
	public static int DIAMOND_FOR_ADS = 10;

	/// <summary>
	/// Money for one unit of fuel or life, before the player level multiplier.
	/// </summary>
	public static float FUEL_COST = 1f;
	public static float LIFE_COST = 2f;

	/// <summary>
	/// One entry per part level (activePartsLevels holds a level 0-9 for each of the ten parts).
	/// </summary>
	public static float[] MAX_LIFE = { 100f, 120f, 145f, 175f, 210f, 250f, 300f, 360f, 430f, 500f };
	public static float[] MAX_FUEL = { 50f, 70f, 90f, 120f, 150f, 190f, 240f, 300f, 370f, 450f };
	public static float[] MAX_SPEED_X = { 4f, 4.4f, 4.8f, 5.2f, 5.6f, 6f, 6.5f, 7f, 7.5f, 8f };
	public static float[] MAX_SPEED_Y = { 3f, 3.3f, 3.6f, 3.9f, 4.2f, 4.5f, 4.9f, 5.3f, 5.7f, 6f };
	/// <summary>
	/// Seconds one cell takes to dig (the dig mask tween time), shorter at higher levels.
	/// </summary>
	public static float[] MAX_DIGG_SPEED = { 0.9f, 0.8f, 0.72f, 0.65f, 0.58f, 0.52f, 0.46f, 0.41f, 0.37f, 0.33f };
	/// <summary>
	/// Percent of damage the shield takes away.
	/// </summary>
	public static float[] MAX_ARMOR = { 0f, 5f, 10f, 15f, 20f, 25f, 30f, 35f, 40f, 45f };
	public static float[] MAX_LOAD_ITEMS = { 10f, 15f, 20f, 30f, 40f, 55f, 70f, 90f, 120f, 150f };
	public static float[] MAX_LAWA_RESISTANCE = { 0f, 8f, 16f, 24f, 32f, 40f, 48f, 56f, 64f, 72f };
	public static float[] MAX_GAS_RESISTANCE = { 0f, 8f, 16f, 24f, 32f, 40f, 48f, 56f, 64f, 72f };
	/// <summary>
	/// The blast sizes of GUtils.destroyNearPlayer grow at powers 1 to 9.
	/// </summary>
	public static float[] MAX_EXPLOSION_POWER = { 0f, 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, 9f };
	/// <summary>
	/// Percent added to the price of a sold mineral.
	/// </summary>
	public static float[] MAX_BETTER_PRICES_FOR_SELL = { 0f, 5f, 10f, 15f, 20f, 25f, 30f, 35f, 40f, 45f };
	/// <summary>
	/// Percent taken off the price of a bought action item.
	/// </summary>
	public static float[] MAX_LOWER_PRICE_FOR_ITEMS = { 0f, 3f, 6f, 9f, 12f, 15f, 18f, 21f, 24f, 27f };
	/// <summary>
	/// Seconds of waiting for an item, shorter at higher levels.
	/// </summary>
	public static float[] MAX_LOWER_WAITING_ITEM_TIME = { 10f, 9f, 8f, 7f, 6f, 5f, 4f, 3f, 2f, 1f };

	/// <summary>
	/// Money for a part upgrade, per level.
	/// </summary>
	public static float[] PART_ONE_COST = { 0f, 500f, 1200f, 2500f, 5000f, 9000f, 15000f, 25000f, 40000f, 60000f };

	/// <summary>
	/// Money for building each of the seven bases.
	/// </summary>
	public static int[] BASE_COST_VALUE = { 2000, 5000, 10000, 20000, 35000, 50000, 75000 };

	/// <summary>
	/// Indexed by ActionButtonType.
	/// </summary>
	public static float[] ACTION_COST = { 150f, 100f, 500f, 200f, 350f, 50f };

	/// <summary>
	/// Indexed by the mineral (MineralType 0-28).
	/// </summary>
	public static float[] MINERAL_COST = {
		5f, 8f, 12f, 15f, 20f, 25f, 30f, 40f, 50f, 60f,
		75f, 90f, 110f, 130f, 150f, 180f, 210f, 250f, 300f, 350f,
		420f, 500f, 600f, 720f, 850f, 1000f, 1250f, 1500f, 2000f };

	/// <summary>
	/// Localization keys of the minerals in world 0; the other worlds add "_w" and their number.
	/// </summary>
	public static string[] MINERAL_TEXT = {
		"mineral_0", "mineral_1", "mineral_2", "mineral_3", "mineral_4", "mineral_5", "mineral_6",
		"mineral_7", "mineral_8", "mineral_9", "mineral_10", "mineral_11", "mineral_12", "mineral_13",
		"mineral_14", "mineral_15", "mineral_16", "mineral_17", "mineral_18", "mineral_19", "mineral_20",
		"mineral_21", "mineral_22", "mineral_23", "mineral_24", "mineral_25", "mineral_26", "mineral_27",
		"mineral_28" };

	/// <summary>
	/// Indexed by the treasure (MineralType.mineral_item_0 is treasure 0).
	/// </summary>
	public static int[] TRESURE_VALUE = { 500, 800, 1200, 1800, 2500, 3500, 5000, 7500, 10000 };
	public static string[] TRESURE_TEXT = {
		"tresure_0", "tresure_1", "tresure_2", "tresure_3", "tresure_4", "tresure_5", "tresure_6",
		"tresure_7", "tresure_8" };

	/// <summary>
	/// Mission thresholds per mission level (four levels): row 0 minerals to collect, 1 depth,
	/// 2 money, 4 treasures to find (5 is the same row for the mission text). Row 3 is not read.
	/// </summary>
	public static int[][] MISSION_TABLE = {
		new int[] { 10, 25, 50, 100 },
		new int[] { 100, 500, 1500, 4000 },
		new int[] { 5000, 20000, 100000, 500000 },
		new int[] { 0, 0, 0, 0 },
		new int[] { 1, 3, 5, 10 },
		new int[] { 1, 3, 5, 10 }
	};

	/// <summary>
	/// Indexed by ActionTextType.
	/// </summary>
	public static Color[] ACTION_TEXT_COLORS = { Color.white, Color.red, Color.yellow, Color.green };

	/// <summary>
	/// The component that runs each special cell.
	/// </summary>
	public static Dictionary<MineralType, Type> FieldClassComponents = new Dictionary<MineralType, Type>
	{
		{ MineralType.mineral_stone, typeof(StoneComponent) },
		{ MineralType.mineral_stone_2, typeof(StoneComponent) },
		{ MineralType.mineral_lawa_0, typeof(LawaComponent) },
		{ MineralType.mineral_lawa_1, typeof(LawaComponent) },
		{ MineralType.mineral_gas_0, typeof(GasComponent) },
		{ MineralType.mineral_gas_1, typeof(GasComponent) },
		{ MineralType.mineralHardField, typeof(HardFieldComponent) },
		{ MineralType.mineralHardFieldBroken, typeof(HardFieldBrokenComponent) },
		{ MineralType.mineralImmortalBase, typeof(ImmortalBaseComponent) },
		{ MineralType.mineralWoodHolder, typeof(WoodenHolderComponent) },
		{ MineralType.mineral_water, typeof(WaterComponent) },
		{ MineralType.mineral_thunder, typeof(ThunderComponent) },
		{ MineralType.MineralExplosion, typeof(ExplosionComponent) },
		{ MineralType.MineralGasExplosion, typeof(ExplosionComponent) },
		{ MineralType.MineralLawaExplosion, typeof(ExplosionComponent) },
		{ MineralType.MineralExplosion2, typeof(SmallExplosionComponent) }
	};

	/// <summary>
	/// Wiki entries per world: the minerals, the diamond and the treasures (MineralType below 50).
	/// </summary>
	private const int WIKI_SIZE = 50;
	private const int WORLDS_COUNT = 3;
	private const int MISSIONS_COUNT = 40;

	private const long DEEP_DIGGER_DISTANCE = 1000;
	private const long RICH_DIGGER_MONEY = 100000;

	#endregion

	public bool isFullVersionBought;
	public bool wasRateClickedOk;
	public long rateAppLastTime;

	/// <summary>
	/// Diamonds the player owns.
	/// </summary>
	public int activeCoins;
	/// <summary>
	/// Diamonds ever found.
	/// </summary>
	public long totalCoins;
	public long undergroundDistance;
	public long maxMoney;

	/// <summary>
	/// Time of the last save of each of the five slots.
	/// </summary>
	public long[] saveDate = new long[5];

	/// <summary>
	/// Found flags, WIKI_SIZE per world.
	/// </summary>
	public bool[] foundMinerals = new bool[WORLDS_COUNT * WIKI_SIZE];

	/// <summary>
	/// Levels passed per MissionType; the next level to do has the same number.
	/// </summary>
	public int[] passedMissions = new int[MISSIONS_COUNT];

	#region Names and values

	/// <summary>
	/// The shown name of a mineral, the diamond or a treasure in the given world.
	/// </summary>
	public static string getMineralName(int mineralID, byte worldID)
	{
		if (mineralID >= 0 && mineralID < MINERAL_TEXT.Length)
		{
			if (worldID == 0)
				return Localization.Get(MINERAL_TEXT[mineralID]);
			return Localization.Get(MINERAL_TEXT[mineralID] + "_w" + worldID);
		}
		if (mineralID == (int)MineralType.mineral_item_special_diamond)
			return Localization.Get("mineral_special_diamond");
		int tresureID = mineralID - (int)MineralType.mineral_item_0;
		if (tresureID >= 0 && tresureID < TRESURE_TEXT.Length)
			return Localization.Get(TRESURE_TEXT[tresureID]);
		return Localization.Get("dialog_unknown");
	}

	/// <summary>
	/// The money a mineral sells for, or the money a treasure gives; 0 for anything else.
	/// </summary>
	public static float getMineralValue(int mineralID)
	{
		if (mineralID >= 0 && mineralID < MINERAL_COST.Length)
			return MINERAL_COST[mineralID];
		int tresureID = mineralID - (int)MineralType.mineral_item_0;
		if (tresureID >= 0 && tresureID < TRESURE_VALUE.Length)
			return TRESURE_VALUE[tresureID];
		return 0f;
	}

	#endregion

	#region Wiki

	/// <summary>
	/// Whether the mineral was already found in the world being played.
	/// </summary>
	public bool checkIfMineralWasFound(MineralType mineralType)
	{
		return checkIfMineralWasFoundForMainMenu((int)mineralType, activeWorld());
	}

	public bool checkIfMineralWasFoundForMainMenu(int mineralID, int worldID)
	{
		int pos = wikiPos(mineralID, worldID);
		if (pos < 0)
			return false;
		return foundMinerals[pos];
	}

	/// <summary>
	/// Marks the mineral as found in the world being played. Returns true when it was found
	/// before, and also for cells that have no wiki entry (ground, empty, hazards), so only a
	/// first find counts as new.
	/// </summary>
	public bool checkWikiMineralForAndSet(MineralType mineralType)
	{
		int pos = wikiPos((int)mineralType, activeWorld());
		if (pos < 0)
			return true;
		if (foundMinerals[pos])
			return true;
		foundMinerals[pos] = true;
		return false;
	}

	private int wikiPos(int mineralID, int worldID)
	{
		if (mineralID < 0 || mineralID >= WIKI_SIZE || worldID < 0 || worldID >= WORLDS_COUNT)
			return -1;
		if (foundMinerals == null || foundMinerals.Length != WORLDS_COUNT * WIKI_SIZE)
		{
			bool[] found = new bool[WORLDS_COUNT * WIKI_SIZE];
			if (foundMinerals != null)
				Array.Copy(foundMinerals, found, Math.Min(foundMinerals.Length, found.Length));
			foundMinerals = found;
		}
		return worldID * WIKI_SIZE + mineralID;
	}

	private static int activeWorld()
	{
		if (Game.get() == null)
			return 0;
		return Game.game().worldTypeID;
	}

	#endregion

	#region Missions

	public int getNextMissionForType(MissionType missionType)
	{
		int pos = missionPos(missionType);
		if (pos < 0)
			return 0;
		return passedMissions[pos];
	}

	public bool checkIfMissionIsPassed(MissionType missionType, int missionLevel)
	{
		return getNextMissionForType(missionType) > missionLevel;
	}

	/// <summary>
	/// Stores how many levels of the mission are passed; a lower number never undoes a level.
	/// </summary>
	public void setPassedMissionForType(MissionType missionType, int passedLevels)
	{
		int pos = missionPos(missionType);
		if (pos < 0)
			return;
		if (passedMissions[pos] < passedLevels)
			passedMissions[pos] = passedLevels;
	}

	private int missionPos(MissionType missionType)
	{
		int pos = (int)missionType;
		if (pos < 0 || pos >= MISSIONS_COUNT)
			return -1;
		if (passedMissions == null || passedMissions.Length != MISSIONS_COUNT)
		{
			int[] passed = new int[MISSIONS_COUNT];
			if (passedMissions != null)
				Array.Copy(passedMissions, passed, Math.Min(passedMissions.Length, passed.Length));
			passedMissions = passed;
		}
		return pos;
	}

	#endregion

	#region Language and achievements

	/// <summary>
	/// Sets a language other than the one in use; the same language again changes nothing.
	/// </summary>
	public new void updateLanguage(string newLanguage)
	{
		if (newLanguage == language && Localization.language == newLanguage)
			return;
		updateLanguageForce(newLanguage);
	}

	/// <summary>
	/// Sets the language, for the texts as well (with the framework config when there is one), and
	/// saves.
	/// </summary>
	public void updateLanguageForce(string newLanguage)
	{
		TORVOROBaseAbstract.i("Language: " + newLanguage);
		language = newLanguage;
		if (TORVORO.conf() != null)
		{
			TORVORO.conf().updateLanguage(newLanguage);
		}
		else
		{
			Localization.language = newLanguage;
			TORVOROLocalization.Set(newLanguage);
		}
		if (Game.get() != null && Game.get().configGame == this)
			Game.get().saveConfig();
		else
			DiggerUtils.Save(this);
	}

	/// <summary>
	/// Unlocks, for a signed-in player, the achievements the records already earn: the first
	/// mineral, the first diamond, the deep digger and the rich digger.
	/// </summary>
	public void unlockAchievements()
	{
		UM_GameServiceManager services = Singleton<UM_GameServiceManager>.Instance;
		if (!services.IsConnected)
			return;
		bool anyFound = false;
		if (foundMinerals != null)
		{
			for (int i = 0; i < foundMinerals.Length; i++)
			{
				if (foundMinerals[i])
				{
					anyFound = true;
					break;
				}
			}
		}
		if (anyFound)
			services.UnlockAchievement(TORVOROGame.ACHIEVEMENTS_LIST[0]);
		if (totalCoins > 0)
			services.UnlockAchievement(TORVOROGame.ACHIEVEMENTS_LIST[1]);
		if (undergroundDistance >= DEEP_DIGGER_DISTANCE)
			services.UnlockAchievement(TORVOROGame.ACHIEVEMENTS_LIST[2]);
		if (maxMoney >= RICH_DIGGER_MONEY)
			services.UnlockAchievement(TORVOROGame.ACHIEVEMENTS_LIST[3]);
	}

	#endregion
}
