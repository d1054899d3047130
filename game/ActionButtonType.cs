/// <summary>
/// The action items, in the order of activeAction and Config.ACTION_COST. The first six follow
/// RewardType, so an action reward adds to the item of the same number. None (255) is the value of
/// an empty quick slot.
/// </summary>
public enum ActionButtonType
{
	life = 0,
	fuel = 1,
	teleport = 2,
	dynamite = 3,
	bomb = 4,
	woodenHolder = 5,

	None = 255
}
