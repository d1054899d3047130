// Stand-in for UnityEngine.Time (Unity engine; not rebuilt): every frame lasts EngineHost.frameSeconds (1/30 s) of real time, scaled by timeScale, so runs repeat exactly.
using System;

namespace UnityEngine
{
	public static class Time
	{
		const double step = 1.0 / 30.0;
		// Timers compare with this slack, so a wait of a whole number of frames ends on that frame.
		internal const double tolerance = 1e-6;
		internal static double timeD;
		internal static double unscaledD;
		internal static double realtimeD;
		static double levelLoadD;
		static int frames;
		static float scale = 1f;
		static float frameDelta = (float)step;

		internal static void beginFrame()
		{
			frames++;
			frameDelta = (float)(step * scale);
			timeD += step * scale;
			unscaledD += step;
			realtimeD += step;
		}

		internal static void reset()
		{
			timeD = 0;
			unscaledD = 0;
			realtimeD = 0;
			levelLoadD = 0;
			frames = 0;
			scale = 1f;
			frameDelta = (float)step;
			fixedDeltaTime = (float)step;
		}

		internal static void levelLoaded() { levelLoadD = timeD; }

		public static float deltaTime { get { return frameDelta; } }
		public static float unscaledDeltaTime { get { return (float)step; } }
		public static float fixedDeltaTime { get; set; } = (float)step;
		public static float time { get { return (float)timeD; } }
		public static float realtimeSinceStartup { get { return (float)realtimeD; } }
		public static int frameCount { get { return frames; } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = Math.Max(0f, value); }
		}
	}
}
