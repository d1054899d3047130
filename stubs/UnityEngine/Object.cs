// Stand-in for UnityEngine.Object and ScriptableObject (Unity engine; not rebuilt): base of every engine object; a destroyed one compares equal to null; Instantiate, Destroy, DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int m_InstanceId = System.Threading.Interlocked.Increment(ref nextId);
		internal bool m_Destroyed;
		internal bool m_Dying;
		string objectName = "";

		public string name { get { return m_GetName(); } set { m_SetName(value); } }

		internal virtual string m_GetName() { return objectName; }
		internal virtual void m_SetName(string value) { objectName = value ?? ""; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return m_InstanceId; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && o is null) return false;
			return same(this, o);
		}

		static bool isNull(Object o) { return o is null || o.m_Destroyed; }

		static bool same(Object a, Object b)
		{
			bool an = isNull(a), bn = isNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator ==(Object x, Object y) { return same(x, y); }
		public static bool operator !=(Object x, Object y) { return !same(x, y); }
		public static implicit operator bool(Object exists) { return !isNull(exists); }

		// A shallow copy with its own id (for objects that are not GameObjects or components).
		internal Object m_CloneShallow()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceId = System.Threading.Interlocked.Increment(ref nextId);
			o.m_Destroyed = false;
			o.m_Dying = false;
			return o;
		}

		public static Object Instantiate(Object original) { return Cloner.instantiate(original, null, false, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent) { return Cloner.instantiate(original, parent, false, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.instantiate(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.instantiate(original, null, false, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.instantiate(original, parent, false, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		// Removed at the end of the frame (or t seconds of scaled time later).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { EngineHost.queueDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { EngineHost.destroyNow(obj); }
		/// <summary>
		/// allowDestroyingAssets is ignored here; Unity refuses to destroy an asset unless it is
		/// true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineHost.destroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go is null && target is Component c) go = c.gameObject;
			if (isNull(go)) return;
			// A child object marks its root here; Unity warns when the target is not a root
			// object.
			go.transform.root.gameObject.dontDestroy = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] found = FindObjectsOfType(typeof(T));
			T[] r = new T[found.Length];
			for (int i = 0; i < found.Length; i++) r[i] = (T)found[i];
			return r;
		}

		// Active scene objects only (components must be enabled), as Unity does.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject go in EngineHost.sceneObjects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) r.Add(go);
				foreach (Component c in go.components)
				{
					if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
					if (c is Behaviour b && !b.enabled) continue;
					r.Add(c);
				}
			}
			return r.ToArray();
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject o = (ScriptableObject)Activator.CreateInstance(type, true);
			o.name = "";
			return o;
		}
	}
}
