/// <summary>
/// Byte-backed, so each value fits in one byte, and RewardLocked (0) is the default.
/// </summary>
public enum RewardTypes : byte
{
	RewardLocked = 0,

	RewardAvailable = 1,

	RewardClaimed = 2
}
