/// <summary>
/// Three implicit values 0 to 2, with REWARD_COINS as the default.
/// </summary>
public enum RewardRandomType
{
	REWARD_COINS,
	REWARD_MONEY,
	REWARD_ACTIONS
}
