/*
 * Three implicit values 0 to 2, with DoNothing at 0 and therefore the default.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,

		EnableThenPlay,

		IgnoreDisabledState,
	}
}
