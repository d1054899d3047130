// Stand-in for Spine.Unity.SkeletonAnimation (Spine Unity runtime; not rebuilt): a SkeletonRenderer
// with an AnimationState that records the animations set on it.
namespace Spine.Unity
{
	public class SkeletonAnimation : SkeletonRenderer
	{
		public Spine.AnimationState state = new Spine.AnimationState();
		public bool loop;
		public float timeScale = 1f;

		public Spine.AnimationState AnimationState
		{
			get { return state; }
		}

		/// <summary>The animation on track 0; setting it starts that animation with the loop flag.</summary>
		public string AnimationName
		{
			get {
				TrackEntry entry = state.GetCurrent(0);
				return entry == null ? null : entry.Animation.Name;
			}
			set {
				if (string.IsNullOrEmpty(value))
					state.ClearTrack(0);
				else
					state.SetAnimation(0, value, loop);
			}
		}

		public void ClearState()
		{
			state.ClearTracks();
		}
	}
}
