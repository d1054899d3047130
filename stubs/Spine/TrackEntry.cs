// Stand-in for Spine.TrackEntry and Spine.Animation (Spine runtime; not rebuilt): the record of one
// animation set on a track.
namespace Spine
{
	public class TrackEntry
	{
		public readonly int TrackIndex;
		public readonly Animation Animation;
		public bool Loop;
		public float timeScale = 1f;
		public float MixDuration;

		public TrackEntry(int trackIndex, Animation animation, bool loop)
		{
			TrackIndex = trackIndex;
			Animation = animation;
			Loop = loop;
		}

		public override string ToString()
		{
			return Animation == null ? "<none>" : Animation.Name;
		}
	}

	public class Animation
	{
		public readonly string Name;

		public Animation(string name)
		{
			Name = name;
		}
	}
}
