// Stand-in for Spine.AnimationState (Spine runtime; not rebuilt): keeps, per track, which animation
// was set, looped and at what time scale; nothing is posed or rendered.
using System.Collections.Generic;

namespace Spine
{
	public class AnimationState
	{
		public const string EmptyAnimationName = "<empty>";

		private readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public float TimeScale = 1f;

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry(trackIndex, new Animation(animationName), loop);
			while (tracks.Count <= trackIndex)
				tracks.Add(null);
			tracks[trackIndex] = entry;
			return entry;
		}

		/// <summary>Sets the empty animation, which mixes the track back to the setup pose.</summary>
		public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
		{
			TrackEntry entry = SetAnimation(trackIndex, EmptyAnimationName, false);
			entry.MixDuration = mixDuration;
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public void ClearTrack(int trackIndex)
		{
			if (trackIndex < tracks.Count)
				tracks[trackIndex] = null;
		}

		public void ClearTracks()
		{
			tracks.Clear();
		}
	}
}
