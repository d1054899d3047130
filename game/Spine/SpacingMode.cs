/*
 * Length is 0 and the default, Fixed is 1 and Percent is 2.
 */
namespace Spine {
	public enum SpacingMode {
		Length, Fixed, Percent
	}
}
