/*
 * Four blend modes from Normal (0), which is the default, to Screen (3).
 */
namespace Spine {
	public enum BlendMode {
		Normal, Additive, Multiply, Screen
	}
}
