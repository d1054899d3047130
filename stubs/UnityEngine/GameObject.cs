// Stand-in for UnityEngine.GameObject (Unity engine; not rebuilt): a named, activatable holder of components in the headless scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly Transform transformComp;
		internal bool activeSelfFlag = true;
		internal bool template;
		internal bool dontDestroy;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			template = EngineHost.creatingTemplate > 0;
			transformComp = new Transform();
			transformComp.m_Go = this;
			components.Add(transformComp);
			EngineHost.objectCreated(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return transformComp; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		/// <summary>
		/// Any int is accepted as a layer here; Unity allows only layers 0 to 31 and logs an error
		/// for others.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted as a tag here, and null becomes Untagged; Unity throws when the
		/// tag is not defined in its tag list.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }

		// Active here and in every parent; prefab templates (outside the scene) never are.
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformComp; t != null; t = t.parentT)
				{
					GameObject g = t.m_Go;
					if (g.m_Destroyed || !g.activeSelfFlag || g.template) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value || m_Destroyed) return;
			activeSelfFlag = value;
			EngineHost.refreshTree(this);
		}

		/// <summary>
		/// A tag that is not defined just compares false here; Unity logs an error for it.
		/// </summary>
		public bool CompareTag(string tag) { return tagName == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType.ContainsGenericParameters)
			{
				Debug.LogError("AddComponent: " + (componentType == null ? "null" : componentType.FullName) + " is not a component type that can be added");
				return null;
			}
			if (componentType == typeof(Transform)) return transformComp;
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type req in new Type[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
				{
					if (req != null && !req.IsAbstract && GetComponent(req) == null) AddComponent(req);
				}
			}
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(componentType, true);
			}
			catch (Exception e)
			{
				Debug.LogException(e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return null;
			}
			addRaw(c);
			EngineHost.syncComponent(c);
			return c;
		}

		// Attaches a made component without any message (cloning and AddComponent use it).
		internal void addRaw(Component c)
		{
			c.m_Go = this;
			components.Add(c);
			EngineHost.componentCreated(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> r = new List<T>();
			GetComponents(r);
			return r.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in components) if (c is T t) results.Add(t);
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> r = new List<Component>();
			foreach (Component c in components) if (type.IsInstanceOfType(c)) r.Add(c);
			return r.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			List<T> r = new List<T>();
			collect(transformComp, r, includeInactive, true);
			return r.Count > 0 ? r[0] : default(T);
		}

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component[] r = GetComponentsInChildren(type, includeInactive);
			return r.Length > 0 ? r[0] : null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> r = new List<T>();
			collect(transformComp, r, includeInactive, false);
			return r.ToArray();
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			collect(transformComp, results, includeInactive, false);
		}

		public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }

		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> all = new List<Component>();
			collect(transformComp, all, includeInactive, false);
			return all.FindAll(c => type.IsInstanceOfType(c)).ToArray();
		}

		// Depth first, this object first; an inactive object (and what is under it) is skipped
		// unless includeInactive.
		static bool collect<T>(Transform t, List<T> into, bool includeInactive, bool firstOnly)
		{
			if (!includeInactive && !t.m_Go.activeSelfFlag) return false;
			foreach (Component c in t.m_Go.components)
			{
				if (c is T x)
				{
					into.Add(x);
					if (firstOnly) return true;
				}
			}
			foreach (Transform child in t.children.ToArray())
			{
				if (collect(child, into, includeInactive, firstOnly) && firstOnly) return true;
			}
			return false;
		}

		/// <summary>
		/// Inactive parents are searched here too; Unity by default returns only components on
		/// active objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transformComp; t != null; t = t.parentT)
			{
				T c = t.m_Go.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transformComp; t != null; t = t.parentT)
			{
				Component c = t.m_Go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = EngineHost.sendMessage(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// First active object of that name; a name with '/' is a path from a root object.
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in EngineHost.sceneObjects)
			{
				if (go.m_Destroyed || go.name != parts[0] || !go.activeInHierarchy) continue;
				if (parts.Length == 1) return go;
				if (go.transformComp.parentT != null) continue;
				Transform t = go.transformComp.Find(name.TrimStart('/').Substring(parts[0].Length + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
