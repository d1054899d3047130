/*
 * Tween play directions where Reverse is -1, and then Toggle and Forward take 0 and 1 implicitly.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,

		Toggle,

		Forward,
	}
}
