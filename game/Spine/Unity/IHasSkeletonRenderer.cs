/*
 * Exposes one read-only SkeletonRenderer property.
 */
namespace Spine.Unity {
    public interface IHasSkeletonRenderer {
        SkeletonRenderer SkeletonRenderer { get; }
    }
}
