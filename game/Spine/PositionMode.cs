/*
 * Fixed is 0 and the default, and Percent is 1.
 */
namespace Spine {
	public enum PositionMode {
		Fixed, Percent
	}
}
