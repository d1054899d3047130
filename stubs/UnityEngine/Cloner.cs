// Stand-in for Unity's Instantiate and its serialized-field rules (Unity engine; not rebuilt): deep-clones a hierarchy, copies serialized fields and points references inside the copied hierarchy at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object instantiate(Object original, Transform parent, bool worldSpace, bool placed, Vector3 position, Quaternion rotation)
		{
			if (original is null || original.m_Destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject;
			if (srcRoot is null && original is Component comp) srcRoot = comp.gameObject;
			if (srcRoot is null)
			{
				Object copy = original.m_CloneShallow();
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			EngineHost.beginSuspend();
			GameObject root;
			try
			{
				root = cloneTree(srcRoot.transformComp, null, map, pairs);
				foreach (KeyValuePair<Component, Component> p in pairs) copyFields(p.Key, p.Value, map);
				root.name = srcRoot.name + "(Clone)";
				Transform rt = root.transformComp;
				if (placed)
				{
					if (parent != null) rt.SetParent(parent, false);
					rt.position = position;
					rt.rotation = rotation;
				}
				else if (parent != null)
				{
					rt.SetParent(parent, worldSpace);
				}
			}
			finally
			{
				EngineHost.endSuspend();
			}
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject cloneTree(Transform src, Transform newParent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject s = src.m_Go;
			GameObject g = new GameObject(s.name);
			g.activeSelfFlag = s.activeSelfFlag;
			g.tag = s.tag;
			g.layer = s.layer;
			Transform t = g.transformComp;
			t.localPosition = src.localPosition;
			t.localRotation = src.localRotation;
			t.localScale = src.localScale;
			if (newParent != null) t.attachRaw(newParent);
			map[s] = g;
			map[src] = t;
			foreach (Component c in s.components.ToArray())
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n;
				try
				{
					n = (Component)Activator.CreateInstance(c.GetType(), true);
				}
				catch (Exception e)
				{
					Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
					continue;
				}
				if (c is Behaviour b) ((Behaviour)n).m_Enabled = b.m_Enabled;
				g.addRaw(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
				EngineHost.syncComponent(n);
			}
			foreach (Transform child in src.children.ToArray()) cloneTree(child, t, map, pairs);
			return g;
		}

		static void copyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Serialization.copiedFields(from.GetType()))
			{
				object v = copyValue(f.GetValue(from), f.FieldType, map, 0, out bool ok);
				if (ok) f.SetValue(to, v);
			}
		}

		// The copy Unity's serializer would make: plain values as they are, engine objects remapped
		// into the clone, arrays/Lists and [Serializable] classes copied; anything else not at all.
		static object copyValue(object v, Type declared, Dictionary<object, object> map, int depth, out bool ok)
		{
			ok = true;
			if (v == null) return null;
			Type t = v.GetType();
			if (v is Object uo) return map.TryGetValue(uo, out object m) ? m : uo;
			if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
			// Values nested more than seven levels below a component's field are dropped in this
			// stub, whereas Unity's serializer stops at a depth of 10.
			if (depth > 7 || v is Delegate) { ok = false; return null; }
			if (t.IsArray)
			{
				Array src = (Array)v;
				if (src.Rank != 1) { ok = false; return null; }
				Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					object e = copyValue(src.GetValue(i), t.GetElementType(), map, depth + 1, out bool eok);
					if (!eok) { ok = false; return null; }
					dst.SetValue(e, i);
				}
				return dst;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList dst = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v)
				{
					object e = copyValue(item, t.GetGenericArguments()[0], map, depth + 1, out bool eok);
					if (!eok) { ok = false; return null; }
					dst.Add(e);
				}
				return dst;
			}
			if (Serialization.isSerializableClass(t))
			{
				object dst;
				try
				{
					dst = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
						? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
				}
				catch (Exception)
				{
					ok = false;
					return null;
				}
				foreach (FieldInfo f in Serialization.copiedFields(t))
				{
					object fv = copyValue(f.GetValue(v), f.FieldType, map, depth + 1, out bool fok);
					if (fok) f.SetValue(dst, fv);
				}
				return dst;
			}
			ok = false;
			return null;
		}
	}

	// Which fields count as serialized (Unity's rules, plainly): public or [SerializeField], not
	// static, readonly, const or [NonSerialized]. Fields of the engine's own core classes are not.
	internal static class Serialization
	{
		static readonly Assembly stubs = typeof(Object).Assembly;
		static readonly Dictionary<Type, FieldInfo[]> copied = new Dictionary<Type, FieldInfo[]>();
		static readonly Dictionary<Type, FieldInfo[]> gameRefs = new Dictionary<Type, FieldInfo[]>();

		static bool isCore(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
				|| t == typeof(Transform) || t == typeof(GameObject) || t == typeof(object) || t == typeof(ScriptableObject);
		}

		static bool serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) return true;
			// A stand-in's auto-property holds its state in a backing field; copy that too.
			return f.DeclaringType.Assembly == stubs && f.Name.EndsWith(">k__BackingField", StringComparison.Ordinal);
		}

		// Serialized fields of the type and its bases, for copying.
		internal static FieldInfo[] copiedFields(Type type)
		{
			lock (copied)
			{
				if (copied.TryGetValue(type, out FieldInfo[] r)) return r;
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != null && !isCore(t); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (serialized(f)) list.Add(f);
					}
				}
				r = list.ToArray();
				copied[type] = r;
				return r;
			}
		}

		// Serialized fields declared on game classes (not on the stand-ins), for placeholders.
		internal static FieldInfo[] gameFields(Type type)
		{
			lock (gameRefs)
			{
				if (gameRefs.TryGetValue(type, out FieldInfo[] r)) return r;
				List<FieldInfo> list = new List<FieldInfo>();
				foreach (FieldInfo f in copiedFields(type))
				{
					if (f.DeclaringType.Assembly != stubs) list.Add(f);
				}
				r = list.ToArray();
				gameRefs[type] = r;
				return r;
			}
		}

		internal static bool isSerializableClass(Type t)
		{
			if (!t.IsClass || t.IsAbstract || !t.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(t)) return false;
			string asm = t.Assembly.GetName().Name;
			return t.Assembly != typeof(object).Assembly && !asm.StartsWith("System", StringComparison.Ordinal) && !asm.StartsWith("Microsoft", StringComparison.Ordinal);
		}
	}
}
