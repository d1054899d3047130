// Stand-in for UnityEngine.Random (Unity engine; not rebuilt): a seeded xorshift128 generator, so runs repeat; EngineHost.reset() re-seeds it.
using System;

namespace UnityEngine
{
	public static class Random
	{
		internal const int defaultSeed = 12345;
		static uint s0, s1, s2, s3;

		static Random() { InitState(defaultSeed); }

		public static void InitState(int seed)
		{
			ulong z = (ulong)(uint)seed;
			s0 = mix(ref z); s1 = mix(ref z); s2 = mix(ref z); s3 = mix(ref z);
			if ((s0 | s1 | s2 | s3) == 0) s0 = 1;
		}

		// splitmix64 step, used only to spread the seed over the state words.
		static uint mix(ref ulong z)
		{
			z += 0x9E3779B97F4A7C15UL;
			ulong r = z;
			r = (r ^ (r >> 30)) * 0xBF58476D1CE4E5B9UL;
			r = (r ^ (r >> 27)) * 0x94D049BB133111EBUL;
			return (uint)(r ^ (r >> 31));
		}

		static uint next()
		{
			uint t = s0 ^ (s0 << 11);
			s0 = s1; s1 = s2; s2 = s3;
			s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
			return s3;
		}

		// A float in [0, 1], both ends included.
		public static float value { get { return (next() & 0x7FFFFF) / 8388607f; } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		// max is excluded; with min > max the result lies in (max, min].
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return min + (int)(next() % (uint)((long)max - min));
			return min - (int)(next() % (uint)((long)min - max));
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				while (true)
				{
					Vector2 v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}

		public static Vector3 onUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = insideUnitSphere;
					if (v.sqrMagnitude > 1E-6f) return v.normalized;
				}
			}
		}
	}
}
