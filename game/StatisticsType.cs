/// <summary>
/// Statistic counters declared out of numeric order, covering 0 to 69 without gaps and then 81 to
/// 89. The early entries reuse MissionType's numbers.
/// </summary>
public enum StatisticsType{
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
	/// Treasures 0 to 5 take 31 to 36 and skip 29 and 30, which are declared below for deep and
	/// gold.
	/// </summary>
	mission_tresure_0=31,
	mission_tresure_1=32,
	mission_tresure_2=33,
	mission_tresure_3=34,
	mission_tresure_4=35,
	mission_tresure_5=36,

	
	/// <summary>
	/// Declared after the treasures but numbered 29 and 30, matching MissionType's mission_deep and
	/// mission_gold.
	/// </summary>
	mission_deep=29, 
	mission_gold=30,

	/// <summary>
	/// Here 37 to 39 are score, level and diamonds, while MissionType gives those numbers to
	/// mission_tresure_6 to 8, so value casts between the two enums diverge from this point.
	/// </summary>
	mission_score=37,
	mission_level=38,
	mission_diamonds=39,
	
	mission_lawa=40, 
	mission_gas=41,

	mission_total_fuel=42,
	
	mission_total_life_lost=43,
	
	mission_action_0=44,
	mission_action_1=45,
	mission_action_2=46,
	mission_action_3=47,
	mission_action_4=48,
	mission_action_5=49,

	/// <summary>
	/// The second mineral series runs from 50 to 69, straight after mission_action_5 at 49.
	/// </summary>
	mission_2_mineral_0=50,
	mission_2_mineral_1=51,
	mission_2_mineral_2=52,
	mission_2_mineral_3=53,
	mission_2_mineral_4=54,
	mission_2_mineral_5=55,
	mission_2_mineral_6=56,
	mission_2_mineral_7=57,
	mission_2_mineral_8=58,
	mission_2_mineral_9=59,
	mission_2_mineral_10=60,
	mission_2_mineral_11=61,
	mission_2_mineral_12=62,
	mission_2_mineral_13=63,
	mission_2_mineral_14=64,
	mission_2_mineral_15=65,
	mission_2_mineral_16=66,
	mission_2_mineral_17=67,
	mission_2_mineral_18=68,
	mission_2_mineral_19=69,
	
	/// <summary>
	/// The second treasure series starts at 81 and leaves 70 to 80 unnamed, so casting those values
	/// gives no named member.
	/// </summary>
	mission_2_tresure_0=81,
	mission_2_tresure_1=82,
	mission_2_tresure_2=83,
	mission_2_tresure_3=84,
	mission_2_tresure_4=85,
	mission_2_tresure_5=86,
	mission_2_tresure_6=87,
	mission_2_tresure_7=88,
	mission_2_tresure_8=89,
}
