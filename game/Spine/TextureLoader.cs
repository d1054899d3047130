/*
 * Load receives an AtlasPage and a path, and Unload receives the texture as an untyped object.
 */
namespace Spine {
	public interface TextureLoader {
		void Load (AtlasPage page, string path);
		void Unload (object texture);
	}
}
