// Stand-in for Unity's rendering types (Unity engine; not rebuilt): Renderer, SpriteRenderer, MeshRenderer, Sprite, Texture, Texture2D and CanvasGroup hold their state; nothing is drawn.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>
		/// A renderer without a size of its own, such as MeshRenderer, reports a flat unit box
		/// scaled by the transform, while Unity takes a MeshRenderer's bounds from its mesh.
		/// </summary>
		internal virtual Vector2 localSize { get { return Vector2.one; } }

		// The object's box in the world: its position, the drawn size times the lossy scale.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector2 size = localSize;
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public SpriteMaskInteraction maskInteraction { get; set; }
		public Vector2 size { get; set; } = Vector2.one;

		internal override Vector2 localSize { get { return sprite != null ? (Vector2)sprite.bounds.size : size; } }
	}

	public enum SpriteMaskInteraction
	{
		None = 0,
		VisibleInsideMask = 1,
		VisibleOutsideMask = 2
	}

	public class Texture : Object
	{
		internal int w = 4, h = 4;

		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			w = width;
			h = height;
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { format = textureFormat; }

		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

		void fill(Color c)
		{
			pixels = new Color[w * h];
			for (int i = 0; i < pixels.Length; i++) pixels[i] = c;
		}
	}

	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB32 = 5,
		RGB24 = 3,
		RGBA32 = 4
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1
	}

	public class Sprite : Object
	{
		internal Sprite() { }

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; } = 100f;
		/// <summary>
		/// These bounds are centred on zero whatever the pivot, whereas the centre of Unity's
		/// Sprite.bounds moves with the pivot and is zero only for a centred pivot.
		/// </summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }

		// pivot is given in 0..1 of the rect and kept in pixels, as Unity does.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			s.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			s.pixelsPerUnit = pixelsPerUnit;
			s.name = texture == null ? "" : texture.name;
			return s;
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}
}
