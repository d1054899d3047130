/// <summary>
/// One cell of the world array (activeFieldArray holds these as bytes). 0-28 are the minerals that
/// go to the backpack (the same numbers as MissionType and StatisticsType), 29 is the diamond, 31-39
/// are the treasures; ground, empty and special cells start at 100. fieldFirstType..fieldLastType
/// are the cells run by a BaseFieldComponent. The older names (mineralCOAL, mineralNONE, itemBOMB
/// ...) are the same cells under the names the older code gives them.
/// </summary>
public enum MineralType
{
	mineralDirt = 0,
	mineralClay = 1,
	mineralSand = 2,
	mineralCopper = 3,
	mineralIron = 4,
	mineralTin = 5,
	mineralLead = 6,
	mineralSilver = 7,
	mineralGold1 = 8,
	mineralGold2 = 9,
	mineralGold3 = 10,
	mineralPlatinum = 11,
	mineralQuartz = 12,
	mineralAmethyst = 13,
	mineralTopaz = 14,
	mineralGarnet = 15,
	mineralJade = 16,
	mineralOpal = 17,
	mineralAquamarine = 18,
	mineralAmber = 19,
	mineralSapphire = 20,
	mineralEmerald = 21,
	mineralRuby = 22,
	mineralObsidian = 23,
	mineralTitanium = 24,
	mineralCobalt = 25,
	mineralUranium = 26,
	mineralCrystal = 27,
	/// <summary>
	/// The last regular mineral: minerals are 0 through mineralTen.
	/// </summary>
	mineralTen = 28,

	mineral_item_special_diamond = 29,

	mineral_item_0 = 31,
	mineral_item_1 = 32,
	mineral_item_2 = 33,
	mineral_item_3 = 34,
	mineral_item_4 = 35,
	mineral_item_5 = 36,
	mineral_item_6 = 37,
	mineral_item_7 = 38,
	mineral_item_8 = 39,

	/// <summary>
	/// Plain ground. Also the cell a bad value of an old save becomes.
	/// </summary>
	mineralField = 100,
	mineralNone = 101,
	mineralNoneDigging = 102,
	mineralBuildBase = 103,
	mineralImmortal = 104,
	mineralWoodHolder = 105,
	MineralExplosion = 106,
	MineralExplosion2 = 107,
	MineralGasExplosion = 108,
	MineralLawaExplosion = 109,
	mineral_water = 110,
	mineral_thunder = 111,

	mineral_stone = 120,
	mineral_stone_2 = 121,
	mineral_lawa_0 = 122,
	mineral_lawa_1 = 123,
	mineral_gas_0 = 124,
	mineral_gas_1 = 125,
	mineralHardField = 126,
	mineralHardFieldBroken = 127,
	mineralImmortalBase = 128,

	fieldFirstType = mineral_stone,
	fieldLastType = mineralImmortalBase,

	/// <summary>
	/// Never stored in the world; marks a cell whose type is not known yet.
	/// </summary>
	MineralUnknown = 255,

	// The older code's names for the same cells.
	mineralCOAL = mineralDirt,
	mineralDIAMOND = mineralTen,
	mineral_coins = mineral_item_special_diamond,
	itemDIAMOND = mineral_item_special_diamond,
	mineralGOLD_BAR = mineral_item_0,
	mineralCHEST = mineral_item_8,
	mineralNONE = mineralNone,
	/// <summary>
	/// Lava leaves a lava explosion when dug, gas a gas explosion.
	/// </summary>
	itemBOMB = MineralLawaExplosion,
	itemNITRO = MineralGasExplosion
}
