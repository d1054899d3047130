// Stand-in for UnityEngine.Debug (Unity engine; not rebuilt): messages go to standard output with a level prefix ("[log] ", "[warn] ", "[error] ", "[exception] ", "[assert] ") and to EngineHost.onLog.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static readonly object gate = new object();

		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { write("log", message); }
		public static void Log(object message, Object context) { write("log", message); }
		public static void LogWarning(object message) { write("warn", message); }
		public static void LogWarning(object message, Object context) { write("warn", message); }
		public static void LogError(object message) { write("error", message); }
		public static void LogError(object message, Object context) { write("error", message); }
		public static void LogException(Exception exception) { write("exception", exception); }
		public static void LogException(Exception exception, Object context) { write("exception", exception); }
		public static void LogFormat(string format, params object[] args) { write("log", string.Format(format, args)); }
		public static void LogWarningFormat(string format, params object[] args) { write("warn", string.Format(format, args)); }
		public static void LogErrorFormat(string format, params object[] args) { write("error", string.Format(format, args)); }

		public static void Assert(bool condition) { if (!condition) write("assert", "Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) write("assert", message); }
		public static void Assert(bool condition, string message) { if (!condition) write("assert", message); }

		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void Break() { }

		static void write(string level, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			lock (gate)
			{
				Console.WriteLine("[" + level + "] " + text);
			}
			Action<string, string> h = EngineHost.onLog;
			if (h != null) h(level, text);
		}
	}
}
