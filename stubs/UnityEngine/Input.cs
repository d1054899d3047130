// Stand-in for UnityEngine.Input (Unity engine; not rebuilt): keys, mouse buttons and touches set by the host; a key or button goes down at the start of the frame after the host sets it.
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
		static readonly List<KeyValuePair<KeyCode, bool>> changes = new List<KeyValuePair<KeyCode, bool>>();
		static Vector3 mouse;
		static Touch[] touchList = new Touch[0];

		// Host side: the key is down in the next frame only and up in the frame after.
		public static void pressKeyForOneFrame(KeyCode key)
		{
			lock (held) pressOnce.Add(key);
		}

		// Host side: holds or lets go of a key (a mouse button is KeyCode.Mouse0 + button) from the next frame.
		public static void setKey(KeyCode key, bool isDown)
		{
			lock (held) changes.Add(new KeyValuePair<KeyCode, bool>(key, isDown));
		}

		public static void setMouseButton(int button, bool isDown) { setKey(KeyCode.Mouse0 + button, isDown); }
		public static void setMousePosition(Vector3 position) { mouse = position; }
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
				foreach (KeyValuePair<KeyCode, bool> c in changes)
				{
					if (c.Value && held.Add(c.Key)) down.Add(c.Key);
					else if (!c.Value && held.Remove(c.Key)) up.Add(c.Key);
				}
				changes.Clear();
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
				changes.Clear();
			}
			mouse = Vector3.zero;
			touchList = new Touch[0];
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool mousePresent { get { return true; } }
		public static bool touchSupported { get { return false; } }
		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= touchList.Length) throw new ArgumentException("Index out of bounds.");
			return touchList[index];
		}

		// Forgets what is held, pressed and released this frame.
		public static void ResetInputAxes()
		{
			lock (held)
			{
				held.Clear();
				down.Clear();
				up.Clear();
				releaseNext.Clear();
			}
		}

		// "Horizontal" and "Vertical" from the arrow keys and WASD.
		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }

		public static float GetAxisRaw(string axisName)
		{
			if (axisName == "Horizontal") return axis(KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
			if (axisName == "Vertical") return axis(KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
			return 0f;
		}

		static float axis(KeyCode plus, KeyCode plus2, KeyCode minus, KeyCode minus2)
		{
			float v = 0f;
			if (held.Contains(plus) || held.Contains(plus2)) v += 1f;
			if (held.Contains(minus) || held.Contains(minus2)) v -= 1f;
			return v;
		}
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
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
