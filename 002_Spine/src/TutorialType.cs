public enum TutorialType
{
	/// <summary>
	/// TUTORIAL_NONE is -1, so the default 0 is TUTORIAL_START, not none.
	/// </summary>
	TUTORIAL_NONE=-1,
	TUTORIAL_START=0,
	TUTORIAL_SELL_MINERALS=1,
	TUTORIAL_LOW_LIFE=2,
	TUTORIAL_LOW_FUEL=3
}
