/*
 * Bundles a vertex count, the vertex, UV and colour arrays and the generator into one struct that
 * is handed to MeshGeneratorDelegate handlers.
 */
using UnityEngine;

namespace Spine.Unity {
	public struct MeshGeneratorBuffers {
		public int vertexCount;

		public Vector3[] vertexBuffer;
		public Vector2[] uvBuffer;
		public Color32[] colorBuffer;

		public MeshGenerator meshGenerator;
	}

	/// <summary>
	/// The struct is passed by value, so a handler's edits to array contents are shared but its
	/// change to vertexCount stays local.
	/// </summary>
	public delegate void MeshGeneratorDelegate (MeshGeneratorBuffers buffers);
}
