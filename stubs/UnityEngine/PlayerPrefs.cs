// Stand-in for UnityEngine.PlayerPrefs (Unity engine; not rebuilt): int/float/string values kept in playerprefs.txt in Application.persistentDataPath (one "key<TAB>type<TAB>value" line each, escaped), written at every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		sealed class Entry
		{
			public char kind;
			public string text;
		}

		static readonly object gate = new object();
		static Dictionary<string, Entry> values;
		static string loadedFrom;

		internal static void reset()
		{
			lock (gate)
			{
				values = null;
				loadedFrom = null;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			Entry e = get(key);
			return e != null && e.kind == 'i' ? int.Parse(e.text, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			Entry e = get(key);
			return e != null && e.kind == 's' ? e.text : defaultValue;
		}

		public static void SetInt(string key, int value) { set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { set(key, 's', value ?? ""); }

		public static void DeleteKey(string key)
		{
			lock (gate)
			{
				if (table().Remove(key ?? "")) write();
			}
		}

		public static void Save()
		{
			lock (gate)
			{
				table();
				write();
			}
		}

		static Entry get(string key)
		{
			lock (gate)
			{
				table().TryGetValue(key ?? "", out Entry e);
				return e;
			}
		}

		static void set(string key, char kind, string text)
		{
			lock (gate)
			{
				table()[key ?? ""] = new Entry { kind = kind, text = text };
				// Every change rewrites the file at once, whereas Unity keeps changes in memory
				// until Save is called or the application quits.
				write();
			}
		}

		static string file() { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }

		// Loaded from the file on first use (and again when the data folder changes).
		static Dictionary<string, Entry> table()
		{
			string path = file();
			if (values != null && loadedFrom == path) return values;
			values = new Dictionary<string, Entry>();
			loadedFrom = path;
			if (!File.Exists(path)) return values;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3 || parts[1].Length != 1) continue;
				values[unescape(parts[0])] = new Entry { kind = parts[1][0], text = unescape(parts[2]) };
			}
			return values;
		}

		static void write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, Entry> p in values)
			{
				sb.Append(escape(p.Key)).Append('\t').Append(p.Value.kind).Append('\t').Append(escape(p.Value.text)).Append('\n');
			}
			string tmp = loadedFrom + ".tmp";
			File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
			File.Move(tmp, loadedFrom, true);
		}

		static string escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c != '\\' || i + 1 >= s.Length)
				{
					sb.Append(c);
					continue;
				}
				char n = s[++i];
				sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			return sb.ToString();
		}
	}
}
