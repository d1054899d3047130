// Stand-in for Spine.Unity.MeshGenerator (Spine Unity runtime; not rebuilt): only the type, for the
// game's MeshGeneratorBuffers; no meshes are built headless.
namespace Spine.Unity
{
	public class MeshGenerator
	{
	}
}
