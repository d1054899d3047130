// Stand-in for Spine.Unity.SkeletonRenderer (Spine Unity runtime; not rebuilt): the component that
// holds a skeleton; nothing is drawn headless.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonRenderer : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		protected Skeleton skeleton = new Skeleton();

		public SkeletonDataAsset SkeletonDataAsset
		{
			get { return skeletonDataAsset; }
		}

		public Skeleton Skeleton
		{
			get { return skeleton; }
		}
	}
}
