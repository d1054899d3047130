// Stand-in for UnityEngine.Input (Unity engine; not rebuilt): keys and touches set by the host; a key goes down at the start of the frame after the host presses it. The mouse stays at the origin.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static readonly List<KeyCode> pressOnce = new List<KeyCode>();
		static readonly List<KeyCode> releaseNext = new List<KeyCode>();
		static Touch[] touchList = new Touch[0];

		// Host side: the key is down in the next frame only and up in the frame after.
		public static void pressKeyForOneFrame(KeyCode key)
		{
			lock (held) pressOnce.Add(key);
		}

		public static void setTouches(params Touch[] touches) { touchList = touches ?? new Touch[0]; }

		internal static void beginFrame()
		{
			lock (held)
			{
				down.Clear();
				up.Clear();
				foreach (KeyCode k in releaseNext)
				{
					if (held.Remove(k)) up.Add(k);
				}
				releaseNext.Clear();
				foreach (KeyCode k in pressOnce)
				{
					held.Add(k);
					down.Add(k);
					releaseNext.Add(k);
				}
				pressOnce.Clear();
			}
		}

		internal static void reset()
		{
			lock (held)
			{
				held.Clear();
				down.Clear();
				up.Clear();
				pressOnce.Clear();
				releaseNext.Clear();
			}
			touchList = new Touch[0];
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return touchList.Length; } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= touchList.Length) throw new ArgumentException("Index out of bounds.");
			return touchList[index];
		}

		// Forgets what is held, pressed and released this frame.
		public static void ResetInputAxes()
		{
			// A press queued by pressKeyForOneFrame is not cleared here, so it still goes down at
			// the next beginFrame; Unity leaves every button up for the frame after this call.
			lock (held)
			{
				held.Clear();
				down.Clear();
				up.Clear();
				releaseNext.Clear();
			}
		}
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Clear = 12,
		Return = 13,
		Pause = 19,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Insert = 277,
		Home = 278,
		End = 279,
		PageUp = 280,
		PageDown = 281,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
	}
}
