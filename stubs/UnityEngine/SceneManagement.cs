// Stand-in for UnityEngine.SceneManagement (Unity engine; not rebuilt): scenes are builders the host registers by build index; a load destroys what is not DontDestroyOnLoad and runs the builder.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal int index;
		internal string sceneName;

		internal Scene(int index, string name) { this.index = index; sceneName = name; }

		public int buildIndex { get { return index; } }
		public string name { get { return sceneName ?? ""; } }
		/// <summary>
		/// Unlike Unity, which gives the path the scene asset was actually saved under, this stub
		/// always builds the path from the registered name inside Assets/Scenes.
		/// </summary>
		public string path { get { return "Assets/Scenes/" + name + ".unity"; } }

		/// <summary>
		/// Equality here compares build index and name, so two additive loads of the same scene
		/// compare equal; Unity instead compares each loaded scene's own handle, so separate loads
		/// differ.
		/// </summary>
		public static bool operator ==(Scene a, Scene b) { return a.index == b.index && a.sceneName == b.sceneName; }
		public static bool operator !=(Scene a, Scene b) { return !(a == b); }
		public override bool Equals(object other) { return other is Scene s && s == this; }
		public override int GetHashCode() { return index; }
	}

	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public static class SceneManager
	{
		sealed class Registered
		{
			public string name;
			public Action build;
		}

		sealed class Pending
		{
			public int index;
			public LoadSceneMode mode;
			public int dueFrame;
			public AsyncOperation op;
		}

		static readonly SortedDictionary<int, Registered> scenes = new SortedDictionary<int, Registered>();
		static readonly List<Pending> pending = new List<Pending>();
		static Scene active = new Scene(-1, null);
		static readonly Scene dontDestroyScene = new Scene(-1, "DontDestroyOnLoad");

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene, Scene> activeSceneChanged;

		// Host side: the builder makes the scene's objects (their Awake/OnEnable run after it returns).
		public static void registerScene(int buildIndex, string name, Action build)
		{
			scenes[buildIndex] = new Registered { name = name, build = build };
		}

		internal static void reset()
		{
			scenes.Clear();
			pending.Clear();
			active = new Scene(-1, null);
			sceneLoaded = null;
			activeSceneChanged = null;
		}

		public static Scene GetActiveScene() { return active; }

		// Completes at the start of the next frame, as in Unity.
		public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { queue(sceneBuildIndex, mode, 1, null); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { queue(indexOf(sceneName), mode, 1, null); }

		// Completes one frame later than LoadScene; waits while allowSceneActivation is false.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return queue(sceneBuildIndex, mode, 2, new AsyncOperation()); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return queue(indexOf(sceneName), mode, 2, new AsyncOperation()); }

		static int indexOf(string sceneName)
		{
			foreach (KeyValuePair<int, Registered> p in scenes)
			{
				if (p.Value.name == sceneName) return p.Key;
			}
			Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
			return -1;
		}

		static AsyncOperation queue(int index, LoadSceneMode mode, int frames, AsyncOperation op)
		{
			if (index < 0) return null;
			if (!scenes.ContainsKey(index))
			{
				Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			pending.Add(new Pending { index = index, mode = mode, dueFrame = Time.frameCount + frames, op = op });
			return op;
		}

		internal static void processDue()
		{
			foreach (Pending p in pending.ToArray())
			{
				if (Time.frameCount < p.dueFrame) continue;
				if (p.op != null && !p.op.allowSceneActivation)
				{
					p.op.progress = 0.9f;
					continue;
				}
				pending.Remove(p);
				load(p.index, p.mode);
				if (p.op != null) p.op.complete();
			}
		}

		static void load(int index, LoadSceneMode mode)
		{
			Registered r = scenes[index];
			Scene scene = new Scene(index, r.name);
			Scene old = active;
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in EngineHost.sceneObjects.ToArray())
				{
					if (!go.m_Destroyed && go.transformComp.parentT == null && !go.dontDestroy) EngineHost.destroyNow(go);
				}
				active = scene;
				Time.levelLoaded();
			}
			if (r.build != null) EngineHost.build(r.build);
			try
			{
				sceneLoaded?.Invoke(scene, mode);
				if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, scene);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
