// Stand-in for UnityEngine.Debug (Unity engine; not rebuilt): messages go to standard output with a level prefix ("[log] ", "[warn] ", "[error] ", "[exception] ", "[assert] ") and to EngineHost.onLog.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static readonly object gate = new object();

		public static void Log(object message) { write("log", message); }
		public static void Log(object message, Object context) { write("log", message); }
		public static void LogWarning(object message) { write("warn", message); }
		public static void LogWarning(object message, Object context) { write("warn", message); }
		public static void LogError(object message) { write("error", message); }
		public static void LogError(object message, Object context) { write("error", message); }
		public static void LogException(Exception exception) { write("exception", exception); }
		public static void LogException(Exception exception, Object context) { write("exception", exception); }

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
