/*
 * Exposes one read-only, untyped RendererObject property.
 */
namespace Spine {
    public interface IHasRendererObject {
        object RendererObject { get; }
    }
}
