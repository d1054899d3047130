/*
 * MirroredRepeat is 0 and therefore the default, not ClampToEdge.
 */
namespace Spine {
	public enum TextureWrap {
		MirroredRepeat, ClampToEdge, Repeat
	}
}
