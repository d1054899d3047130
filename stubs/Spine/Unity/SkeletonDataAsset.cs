// Stand-in for Spine.Unity.SkeletonDataAsset (Spine Unity runtime; not rebuilt): the asset type the
// game's Spine interfaces name; holds no skeleton data.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonDataAsset : ScriptableObject
	{
	}
}
