/*
 * Exposes one read-only SkeletonDataAsset property.
 */
namespace Spine.Unity {
	public interface IHasSkeletonDataAsset {
		SkeletonDataAsset SkeletonDataAsset { get; }
	}
}
