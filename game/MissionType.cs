/// <summary>
/// Mission kinds numbered contiguously from 0 to 39: minerals take 0 to 28, deep and gold take 29
/// and 30, and treasures take 31 to 39.
/// </summary>
public enum MissionType{
	mission_mineral_0=0,
	mission_mineral_1=1,
	mission_mineral_2=2,
	mission_mineral_3=3,
	mission_mineral_4=4,
	mission_mineral_5=5,
	mission_mineral_6=6,
	mission_mineral_7=7,
	mission_mineral_8=8,
	mission_mineral_9=9,
	mission_mineral_10=10,
	mission_mineral_11=11,
	mission_mineral_12=12,
	mission_mineral_13=13,
	mission_mineral_14=14,
	mission_mineral_15=15,
	mission_mineral_16=16,
	mission_mineral_17=17,
	mission_mineral_18=18,
	mission_mineral_19=19,
	mission_mineral_20=20,
	mission_mineral_21=21,
	mission_mineral_22=22,
	mission_mineral_23=23,
	mission_mineral_24=24,
	mission_mineral_25=25,
	mission_mineral_26=26,
	mission_mineral_27=27,
	mission_mineral_28=28,
	/// <summary>
	/// Values 0 to 36 match the same-named members of StatisticsType, so a cast by value keeps the
	/// minerals, deep, gold and treasures 0 to 5 aligned.
	/// </summary>
	mission_deep=29,
	mission_gold=30,
	mission_tresure_0=31,
	mission_tresure_1=32,
	mission_tresure_2=33,
	mission_tresure_3=34,
	mission_tresure_4=35,
	mission_tresure_5=36,
	/// <summary>
	/// mission_tresure_6 to 8 (37 to 39) share their numbers with StatisticsType's mission_score,
	/// mission_level and mission_diamonds instead.
	/// </summary>
	mission_tresure_6=37,
	mission_tresure_7=38,
	mission_tresure_8=39
}
