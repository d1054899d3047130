// Stand-in for Spine.Skeleton and Spine.AtlasPage (Spine runtime; not rebuilt): types the game's
// Spine interfaces name; no bones or atlases are loaded.
namespace Spine
{
	public class Skeleton
	{
	}

	public class AtlasPage
	{
		public string name;
	}
}
