// Host side of the Unity engine stand-in (Unity engine; not rebuilt): the headless frame loop, the scene object registry and the MonoBehaviour messages sent by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Length of one frame in seconds (unscaled).
		public const float frameSeconds = 1f / 30f;

		// Every Debug message: (level, text) with level "log", "warn", "error", "exception" or "assert".
		public static Action<string, string> onLog;

		// Set by Application.Quit().
		public static bool quitRequested;

		public static int frameCount { get { return Time.frameCount; } }

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<GameObject> pendingWake = new List<GameObject>();
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static int creatingTemplate;
		static int suspendDepth;

		// One frame: due scene loads, Start, Update, coroutines, Invoke timers, LateUpdate,
		// FixedUpdate and 2-D physics, then end of frame (WaitForEndOfFrame, pending Destroys).
		public static void step()
		{
			Time.beginFrame();
			Input.beginFrame();
			UnityEngine.SceneManagement.SceneManager.processDue();
			runStarts();
			broadcast("Update");
			Coroutines.run(false);
			Invokes.run();
			broadcast("LateUpdate");
			if (Time.deltaTime > 0f)
			{
				broadcast("FixedUpdate");
				Physics2D.simulate(Time.deltaTime);
			}
			Coroutines.run(true);
			processDestroyQueue();
			compact();
		}

		public static void step(int n)
		{
			for (int i = 0; i < n; i++) step();
		}

		// Destroys every object (DontDestroyOnLoad ones too) and clears the registered scenes,
		// timers, Time, Input, the PlayerPrefs cache, the prefab cache and the random seed.
		public static void reset()
		{
			foreach (GameObject go in sceneObjects.ToArray())
			{
				if (!go.m_Destroyed && go.transformComp.parentT == null) destroyNow(go);
			}
			sceneObjects.Clear();
			behaviours.Clear();
			cameras.Clear();
			startQueue.Clear();
			pendingWake.Clear();
			destroyQueue.Clear();
			suspendDepth = 0;
			creatingTemplate = 0;
			quitRequested = false;
			Coroutines.clear();
			Invokes.clear();
			UnityEngine.SceneManagement.SceneManager.reset();
			Time.reset();
			Input.reset();
			PlayerPrefs.reset();
			Random.InitState(Random.defaultSeed);
			Resources.reset();
			Physics2D.reset();
		}

		// The live scene objects (DontDestroyOnLoad ones included), in creation order.
		public static List<GameObject> allObjects()
		{
			return sceneObjects.FindAll(g => !g.m_Destroyed);
		}

		// The first object of that name that is active in the hierarchy.
		public static GameObject findActive(string name)
		{
			foreach (GameObject go in sceneObjects)
			{
				if (!go.m_Destroyed && go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		// Runs builder with Awake/OnEnable held back, then wakes what it made (as a scene load
		// does: every object exists and is set up before the first Awake).
		public static void build(Action builder)
		{
			suspendDepth++;
			try
			{
				builder();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			finally
			{
				endSuspend();
			}
		}

		// Sends OnApplicationPause(paused) to every active script.
		public static void applicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.m_Destroyed && mb.m_EnabledCalled) send(mb, "OnApplicationPause", paused, true);
			}
		}

		internal static void beginSuspend() { suspendDepth++; }

		internal static void endSuspend()
		{
			if (--suspendDepth > 0) return;
			GameObject[] list = pendingWake.ToArray();
			pendingWake.Clear();
			HashSet<GameObject> seen = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
			foreach (GameObject go in list)
			{
				if (!seen.Add(go) || go.m_Destroyed) continue;
				foreach (Transform t in subtree(go.transformComp)) syncObject(t.m_Go);
			}
		}

		internal static void objectCreated(GameObject go)
		{
			if (!go.template) sceneObjects.Add(go);
		}

		internal static void componentCreated(Component c)
		{
			if (c.m_Go.template) return;
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			if (c is Camera cam) cameras.Add(cam);
			Physics2D.register(c);
		}

		// Brings the messages of everything under go in line with its active state.
		internal static void refreshTree(GameObject go)
		{
			if (go.template) return;
			if (suspendDepth > 0)
			{
				pendingWake.Add(go);
				return;
			}
			foreach (Transform t in subtree(go.transformComp)) syncObject(t.m_Go);
		}

		internal static void syncComponent(Component c)
		{
			if (c.m_Go == null || c.m_Go.template) return;
			if (suspendDepth > 0)
			{
				pendingWake.Add(c.m_Go);
				return;
			}
			syncOne(c);
		}

		static void syncObject(GameObject g)
		{
			foreach (Component c in g.components.ToArray()) syncOne(c);
		}

		// Awake the first time the object is active; OnEnable/OnDisable as the component's
		// active-and-enabled state changes; an inactive object's coroutines stop.
		static void syncOne(Component c)
		{
			GameObject g = c.m_Go;
			if (c.m_Destroyed || c.m_Dying || g == null || g.m_Destroyed || g.template) return;
			if (g.activeInHierarchy)
			{
				if (!c.m_Awoken)
				{
					c.m_Awoken = true;
					send(c, "Awake", null, false);
					if (c.m_Destroyed || !g.activeInHierarchy) return;
				}
				if (c.m_EnabledSelf)
				{
					if (!c.m_EnabledCalled)
					{
						c.m_EnabledCalled = true;
						if (c is MonoBehaviour mb && !mb.m_Started) startQueue.Add(mb);
						send(c, "OnEnable", null, false);
					}
				}
				else if (c.m_EnabledCalled)
				{
					c.m_EnabledCalled = false;
					send(c, "OnDisable", null, false);
				}
			}
			else
			{
				if (c.m_EnabledCalled)
				{
					c.m_EnabledCalled = false;
					send(c, "OnDisable", null, false);
				}
				if (c is MonoBehaviour mb) Coroutines.stop(mb, null);
			}
		}

		static void runStarts()
		{
			for (int round = 0; round < 20 && startQueue.Count > 0; round++)
			{
				MonoBehaviour[] list = startQueue.ToArray();
				startQueue.Clear();
				foreach (MonoBehaviour mb in list)
				{
					if (mb.m_Destroyed || mb.m_Started || !mb.m_EnabledCalled) continue;
					mb.m_Started = true;
					send(mb, "Start", null, false);
				}
			}
		}

		static void broadcast(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.m_Started && mb.m_EnabledCalled && !mb.m_Destroyed) send(mb, message, null, false);
			}
		}

		internal static List<Transform> subtree(Transform root)
		{
			List<Transform> r = new List<Transform>();
			addSubtree(root, r);
			return r;
		}

		static void addSubtree(Transform t, List<Transform> into)
		{
			into.Add(t);
			foreach (Transform c in t.children) addSubtree(c, into);
		}

		// --- Destroy ---

		internal static void queueDestroy(Object obj, float t)
		{
			if (obj is null || obj.m_Destroyed) return;
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.timeD + Math.Max(0f, t)));
		}

		static void processDestroyQueue()
		{
			if (destroyQueue.Count == 0) return;
			List<Object> due = new List<Object>();
			destroyQueue.RemoveAll(p =>
			{
				if (p.Value > Time.timeD + Time.tolerance) return false;
				due.Add(p.Key);
				return true;
			});
			foreach (Object o in due) destroyNow(o);
		}

		internal static void destroyNow(Object obj)
		{
			if (obj is null || obj.m_Destroyed || obj.m_Dying) return;
			if (obj is GameObject g) destroyGameObject(g);
			else if (obj is Transform) Debug.LogError("Destroying the Transform component is not permitted. Destroy the GameObject instead.");
			else if (obj is Component c) destroyComponent(c);
			else obj.m_Destroyed = true;
		}

		static void destroyGameObject(GameObject g)
		{
			List<Transform> all = subtree(g.transformComp);
			foreach (Transform t in all) t.m_Go.m_Dying = true;
			foreach (Transform t in all)
			{
				foreach (Component c in t.m_Go.components.ToArray())
				{
					c.m_Dying = true;
					if (c.m_EnabledCalled)
					{
						c.m_EnabledCalled = false;
						send(c, "OnDisable", null, false);
					}
				}
			}
			foreach (Transform t in all)
			{
				foreach (Component c in t.m_Go.components.ToArray())
				{
					if (c is MonoBehaviour mb)
					{
						Coroutines.stop(mb, null);
						Invokes.cancel(mb, null);
					}
					if (c.m_Awoken) send(c, "OnDestroy", null, false);
				}
			}
			foreach (Transform t in all)
			{
				foreach (Component c in t.m_Go.components) c.m_Destroyed = true;
				t.m_Go.m_Destroyed = true;
			}
			g.transformComp.detachRaw();
		}

		static void destroyComponent(Component c)
		{
			c.m_Dying = true;
			if (c.m_EnabledCalled)
			{
				c.m_EnabledCalled = false;
				send(c, "OnDisable", null, false);
			}
			if (c is MonoBehaviour mb)
			{
				Coroutines.stop(mb, null);
				Invokes.cancel(mb, null);
			}
			if (c.m_Awoken) send(c, "OnDestroy", null, false);
			c.m_Go.components.RemoveAll(x => ReferenceEquals(x, c));
			c.m_Destroyed = true;
		}

		static void compact()
		{
			sceneObjects.RemoveAll(g => g.m_Destroyed);
			behaviours.RemoveAll(b => b.m_Destroyed);
			cameras.RemoveAll(c => c.m_Destroyed);
			Physics2D.compact();
		}

		// --- Messages by reflection ---

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static readonly MethodInfo[] noMethods = new MethodInfo[0];

		// Methods of that name declared on a script class or its bases (public or not), most
		// derived first; overridden ones only once.
		static MethodInfo[] methods(Type type, string name)
		{
			if (!typeof(MonoBehaviour).IsAssignableFrom(type)) return noMethods;
			lock (methodCache)
			{
				if (!methodCache.TryGetValue(type, out Dictionary<string, MethodInfo[]> byName))
				{
					byName = new Dictionary<string, MethodInfo[]>();
					methodCache[type] = byName;
				}
				if (byName.TryGetValue(name, out MethodInfo[] found)) return found;
				List<MethodInfo> list = new List<MethodInfo>();
				List<MethodInfo> bases = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
						MethodInfo b = m.GetBaseDefinition();
						if (bases.Contains(b)) continue;
						bases.Add(b);
						list.Add(m);
					}
				}
				found = list.Count == 0 ? noMethods : list.ToArray();
				byName[name] = found;
				return found;
			}
		}

		static MethodInfo pick(MethodInfo[] candidates, object arg, bool hasArg)
		{
			MethodInfo none = null;
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0)
				{
					if (none == null) none = m;
					if (!hasArg) return m;
				}
				else if (hasArg)
				{
					Type pt = ps[0].ParameterType;
					if (arg == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(arg)) return m;
				}
			}
			return none;
		}

		// Calls the method and returns what it returned; exceptions are logged (as Unity does).
		internal static object callMethod(Component c, string name, object arg, bool hasArg)
		{
			call(c, name, arg, hasArg, out object result);
			return result;
		}

		static bool call(Component c, string name, object arg, bool hasArg, out object result)
		{
			result = null;
			MethodInfo m = pick(methods(c.GetType(), name), arg, hasArg);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
			try
			{
				result = m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return true;
		}

		// A message: the method is called if the script has it; one that returns an
		// IEnumerator runs as a coroutine.
		internal static bool send(Component c, string name, object arg, bool hasArg)
		{
			if (!call(c, name, arg, hasArg, out object result)) return false;
			if (result is IEnumerator e && c is MonoBehaviour mb && !mb.m_Destroyed) Coroutines.start(mb, e, null);
			return true;
		}

		// SendMessage: every script on the object (enabled or not) that has the method.
		internal static bool sendMessage(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
				if (send(c, name, value, value != null || hasOneParam(c.GetType(), name))) received = true;
			}
			return received;
		}

		static bool hasOneParam(Type t, string name)
		{
			foreach (MethodInfo m in methods(t, name)) if (m.GetParameters().Length == 1) return true;
			return false;
		}
	}
}
