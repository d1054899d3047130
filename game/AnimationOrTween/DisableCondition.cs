/*
 * DisableAfterReverse is -1, DoNotDisable 0 (the default) and DisableAfterForward 1, the same
 * signs as Direction.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,

		DoNotDisable,

		DisableAfterForward,
	}
}
