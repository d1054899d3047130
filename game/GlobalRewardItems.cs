/// <summary>
/// One reward: what is given, the sprite name of its icon and how much of it.
/// </summary>
public class GlobalRewardItems
{
	public RewardType rewardType;
	public string icoToShow;
	public int toAdd;
}
