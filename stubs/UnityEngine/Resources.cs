// Stand-in for UnityEngine.Resources (Unity engine; not rebuilt): prefabs come from the table Resources/prefabs.txt next to the program ("path: Type [Type ...] [field=count ...] [field=Type ...] [child+Type ...] [child>method ...]"; field=0 leaves a reference empty); art requests get blank placeholders; missing serialized references get blank placeholder children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		sealed class PrefabLine
		{
			public readonly List<string> types = new List<string>();
			public readonly Dictionary<string, int> counts = new Dictionary<string, int>();
			public readonly List<KeyValuePair<string, string>> wires = new List<KeyValuePair<string, string>>();
			public readonly List<KeyValuePair<string, string>> extras = new List<KeyValuePair<string, string>>();
			public readonly Dictionary<string, string> subtypes = new Dictionary<string, string>();
			public readonly List<KeyValuePair<string, string>> moves = new List<KeyValuePair<string, string>>();
			public readonly List<string> hidden = new List<string>();
		}

		static Dictionary<string, PrefabLine> table;
		static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Object> art = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

		internal static void reset()
		{
			foreach (GameObject t in templates.Values) EngineHost.destroyNow(t);
			templates.Clear();
			art.Clear();
			table = null;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// A prefab (the template object; Instantiate clones it) or a component on it; art types get a
		// blank placeholder named after the path; a prefab path not in the table gives null.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			Type type = systemTypeInstance ?? typeof(Object);
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject t = template(path);
				if (t is null) return null;
				if (type == typeof(Object) || type == typeof(GameObject)) return t;
				return t.GetComponent(type);
			}
			string key = type.FullName + ":" + path;
			if (art.TryGetValue(key, out Object o)) return o;
			o = placeholderArt(type, path);
			if (o is null) return null;
			art[key] = o;
			return o;
		}

		static Object placeholderArt(Type type, string path)
		{
			Object o;
			if (type == typeof(Sprite))
			{
				Texture2D tex = new Texture2D(4, 4);
				tex.name = path;
				o = Sprite.Create(tex, new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f));
			}
			else if (type == typeof(Texture) || type == typeof(Texture2D))
			{
				o = new Texture2D(4, 4);
			}
			else if (!type.IsAbstract && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				o = (Object)Activator.CreateInstance(type, true);
			}
			else
			{
				return null;
			}
			o.name = path;
			return o;
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			Object[] found = FindObjectsOfTypeAll(typeof(T));
			T[] r = new T[found.Length];
			for (int i = 0; i < found.Length; i++) r[i] = (T)found[i];
			return r;
		}

		// Every live object of the type, inactive ones and loaded prefabs and art included.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> r = new List<Object>();
			List<GameObject> gos = new List<GameObject>(EngineHost.sceneObjects);
			foreach (GameObject t in templates.Values)
			{
				foreach (Transform x in EngineHost.subtree(t.transformComp)) gos.Add(x.m_Go);
			}
			foreach (GameObject go in gos)
			{
				if (go.m_Destroyed) continue;
				if (type.IsInstanceOfType(go)) r.Add(go);
				foreach (Component c in go.components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) r.Add(c);
			}
			foreach (Object a in art.Values) if (type.IsInstanceOfType(a)) r.Add(a);
			return r.ToArray();
		}

		/// <summary>
		/// This completes at once and frees nothing, whereas Unity's UnloadUnusedAssets runs as a
		/// real asynchronous operation that unloads assets nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.complete();
			return op;
		}

		// Gives go's components (and those of the children it already has) blank placeholder
		// children for serialized references still null; arrays and Lists stay empty.
		public static void fillPlaceholders(GameObject go) { fillPlaceholders(go, null); }

		// As above; counts gives the number of children for array/List fields by field name.
		public static void fillPlaceholders(GameObject go, IDictionary<string, int> counts)
		{
			EngineHost.beginSuspend();
			try
			{
				foreach (Transform t in EngineHost.subtree(go.transformComp)) fill(t.m_Go, counts, 0);
			}
			finally
			{
				EngineHost.endSuspend();
			}
		}

		static GameObject template(string path)
		{
			if (templates.TryGetValue(path, out GameObject t) && !t.m_Destroyed) return t;
			PrefabLine line;
			if (!loadTable().TryGetValue(path, out line)) return null;
			EngineHost.creatingTemplate++;
			try
			{
				int slash = path.LastIndexOf('/');
				t = new GameObject(slash >= 0 ? path.Substring(slash + 1) : path);
				foreach (string name in line.types)
				{
					Type type = findType(name);
					if (type == null) Debug.LogError("prefabs.txt: no component type " + name + " (prefab " + path + ")");
					else t.AddComponent(type);
				}
				fieldTypes = line.subtypes;
				fill(t, line.counts, 0);
				fieldTypes = null;
				foreach (KeyValuePair<string, string> x in line.extras)
				{
					GameObject child = findChild(t, x.Key);
					Type type = findType(x.Value);
					if (child == null || type == null) Debug.LogError("prefabs.txt: cannot add " + x.Value + " to " + x.Key + " (prefab " + path + ")");
					else if (child.GetComponent(type) == null) child.AddComponent(type);
				}
				foreach (KeyValuePair<string, string> m in line.moves)
				{
					GameObject child = findChild(t, m.Key), parent = findChild(t, m.Value);
					if (child == null || parent == null) Debug.LogError("prefabs.txt: cannot put " + m.Key + " under " + m.Value + " (prefab " + path + ")");
					else child.transform.SetParent(parent.transform, false);
				}
				foreach (KeyValuePair<string, string> w in line.wires) wireButton(t, w.Key, w.Value);
				foreach (string name in line.hidden)
				{
					GameObject child = findChild(t, name);
					if (child == null) Debug.LogError("prefabs.txt: no child " + name + " to hide (prefab " + path + ")");
					else child.SetActive(false);
				}
			}
			finally
			{
				EngineHost.creatingTemplate--;
			}
			templates[path] = t;
			return t;
		}

		static Dictionary<string, PrefabLine> loadTable()
		{
			if (table != null) return table;
			table = new Dictionary<string, PrefabLine>();
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", "prefabs.txt");
			if (!File.Exists(file)) return table;
			foreach (string raw in File.ReadAllLines(file))
			{
				string s = raw.Trim();
				if (s.Length == 0 || s.StartsWith("#", StringComparison.Ordinal)) continue;
				int colon = s.IndexOf(':');
				if (colon <= 0)
				{
					Debug.LogError("prefabs.txt: bad line: " + raw);
					continue;
				}
				PrefabLine line = new PrefabLine();
				foreach (string word in s.Substring(colon + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int eq = word.IndexOf('=');
					int gt = word.IndexOf('>');
					int plus = word.IndexOf('+');
					int lt = word.IndexOf('<');
					if (word.StartsWith("-", StringComparison.Ordinal)) line.hidden.Add(word.Substring(1));
					else if (lt > 0) line.moves.Add(new KeyValuePair<string, string>(word.Substring(0, lt), word.Substring(lt + 1)));
					else if (plus > 0) line.extras.Add(new KeyValuePair<string, string>(word.Substring(0, plus), word.Substring(plus + 1)));
					else if (gt > 0) line.wires.Add(new KeyValuePair<string, string>(word.Substring(0, gt), word.Substring(gt + 1)));
					else if (eq > 0 && int.TryParse(word.Substring(eq + 1), out int n)) line.counts[word.Substring(0, eq)] = n;
					else if (eq > 0) line.subtypes[word.Substring(0, eq)] = word.Substring(eq + 1);
					else line.types.Add(word);
				}
				table[s.Substring(0, colon).Trim()] = line;
			}
			return table;
		}

		// The prefab's button wiring ("child>method"): the child of that name (made if missing) gets a
		// UIButton whose click calls the method on the root's component that has it, else on the child's.
		public static void wireButton(GameObject root, string child, string method)
		{
			GameObject target = findChild(root, child);
			List<Component> candidates = new List<Component>(root.components);
			if (target != null) candidates.AddRange(target.components);
			MonoBehaviour owner = null;
			foreach (Component c in candidates)
			{
				if (c is MonoBehaviour mb && EventDelegate.FindMethod(c.GetType(), method) != null)
				{
					owner = mb;
					break;
				}
			}
			if (owner == null)
			{
				Debug.LogError("prefabs.txt: no method " + method + " on " + root.name);
				return;
			}
			if (target == null)
			{
				target = new GameObject(child);
				target.transform.SetParent(root.transform);
			}
			UIButton button = target.GetComponent<UIButton>() ?? target.AddComponent<UIButton>();
			EventDelegate.Add(button.onClick, new EventDelegate(owner, method));
		}

		static GameObject findChild(GameObject root, string name)
		{
			foreach (Transform t in EngineHost.subtree(root.transformComp))
			{
				if (t.m_Go.name == name) return t.m_Go;
			}
			return null;
		}

		// A Component class by short or full name, from every loaded assembly.
		static Type findType(string name)
		{
			if (typeCache.TryGetValue(name, out Type t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type x in types)
				{
					// A full-name match ends the search. Among short-name matches the first one
					// found is kept, so a later assembly can replace it only with an exact
					// full-name match.
					if (x == null || !typeof(Component).IsAssignableFrom(x) || x.IsAbstract) continue;
					if (x.FullName == name) { t = x; break; }
					if (x.Name == name && t == null) t = x;
				}
				if (t != null && t.FullName == name) break;
			}
			if (t != null) typeCache[name] = t;
			return t;
		}

		static bool isRefType(Type t)
		{
			if (t == typeof(GameObject) || t == typeof(Transform)) return true;
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters
				&& t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
		}

		/// <summary>
		/// Placeholder children nest at most three levels deep. fill at depth 0 makes a child that
		/// is filled at depth 1, that child's child is filled at depth 2, and the third-level child
		/// is made but not filled, because 2 + 1 &lt; 3 fails. This stops types that refer to each
		/// other from recursing without end.
		/// </summary>
		const int maxDepth = 3;

		static Dictionary<string, string> fieldTypes;

		static void fill(GameObject go, IDictionary<string, int> counts, int depth)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is Transform || c.m_Destroyed) continue;
				foreach (FieldInfo f in Serialization.gameFields(c.GetType()))
				{
					Type ft = f.FieldType;
					int n = 0;
					bool counted = counts != null && counts.TryGetValue(f.Name, out n);
					if (isRefType(ft))
					{
						// "field=0": a reference the prefab leaves empty (filled at run time).
						if (counted && n == 0) continue;
						if (f.GetValue(c) is Object cur && cur) continue;
						// "field=Type": the prefab holds a subclass of the field's type there.
						Type sub = fieldTypes != null && fieldTypes.TryGetValue(f.Name, out string subName) ? findType(subName) : null;
						f.SetValue(c, placeholder(go, f.Name, sub != null && ft.IsAssignableFrom(sub) ? sub : ft, counts, depth));
					}
					else if (ft.IsArray && ft.GetArrayRank() == 1 && isRefType(ft.GetElementType()))
					{
						Array cur = (Array)f.GetValue(c);
						if (cur != null && (cur.Length > 0 || n == 0)) continue;
						Array arr = Array.CreateInstance(ft.GetElementType(), n);
						for (int i = 0; i < n; i++) arr.SetValue(placeholder(go, f.Name + "_" + i, ft.GetElementType(), counts, depth), i);
						f.SetValue(c, arr);
					}
					else if (ft == typeof(Sprite[]) && n > 0)
					{
						Sprite[] cur = (Sprite[])f.GetValue(c);
						if (cur != null && cur.Length > 0) continue;
						Sprite[] arr = new Sprite[n];
						for (int i = 0; i < n; i++) arr[i] = (Sprite)placeholderArt(typeof(Sprite), f.Name + "_" + i);
						f.SetValue(c, arr);
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && isRefType(ft.GetGenericArguments()[0]))
					{
						IList cur = (IList)f.GetValue(c);
						if (cur != null && (cur.Count > 0 || n == 0)) continue;
						if (cur == null)
						{
							cur = (IList)Activator.CreateInstance(ft);
							f.SetValue(c, cur);
						}
						for (int i = 0; i < n; i++) cur.Add(placeholder(go, f.Name + "_" + i, ft.GetGenericArguments()[0], counts, depth));
					}
				}
			}
		}

		static object placeholder(GameObject parent, string name, Type type, IDictionary<string, int> counts, int depth)
		{
			// A reference to a component that the object or an ancestor has (a back reference to
			// its panel) points at it rather than at a new child.
			if (type != typeof(GameObject) && type != typeof(Transform))
			{
				for (Transform t = parent.transformComp; t != null; t = t.parent)
				{
					Component own = t.m_Go.GetComponent(type);
					if (own != null) return own;
				}
			}
			GameObject child = new GameObject(name);
			child.transformComp.SetParent(parent.transformComp, false);
			object r;
			if (type == typeof(GameObject)) r = child;
			else if (type == typeof(Transform)) r = child.transformComp;
			else r = child.AddComponent(type);
			if (depth + 1 < maxDepth) fill(child, counts, depth + 1);
			return r;
		}
	}
}
