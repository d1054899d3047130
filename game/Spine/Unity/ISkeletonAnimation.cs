/*
 * Exposes a Skeleton and three events, UpdateLocal, UpdateWorld and UpdateComplete, whose handlers
 * receive the animation object itself.
 */
using UnityEngine;

namespace Spine.Unity {
	public delegate void UpdateBonesDelegate (ISkeletonAnimation animated);

	public interface ISkeletonAnimation {
		Skeleton Skeleton { get; }

		event UpdateBonesDelegate UpdateLocal;
		event UpdateBonesDelegate UpdateWorld;
		event UpdateBonesDelegate UpdateComplete;
	}
}
