// Stand-in for Unity's animation, particle and audio components (Unity engine; not rebuilt): Animator, Animation and ParticleSystem record what they are told (state, parameters, playing flags); nothing is animated, drawn or heard. An Animator with a controller (built by the host in place of the asset) moves between its states on parameters and runs their StateMachineBehaviours.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "";
		float stateStart;
		bool playback = true;

		public float speed { get; set; } = 1f;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public AnimatorUpdateMode updateMode { get; set; }
		public bool isInitialized { get { return isActiveAndEnabled; } }

		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

		public void Play(string stateName, int layer, float normalizedTime)
		{
			enter(stateName ?? "");
			playback = true;
		}

		// Leaves the state for another: OnStateExit of the old state's scripts, OnStateEnter of the new one's.
		void enter(string stateName)
		{
			RuntimeAnimatorController c = runtimeAnimatorController;
			if (c != null && state.Length > 0 && c.states.TryGetValue(state, out StateMachineBehaviour[] old))
			{
				foreach (StateMachineBehaviour b in old) b.OnStateExit(this, GetCurrentAnimatorStateInfo(0), 0);
			}
			state = stateName;
			stateStart = Time.time;
			if (c != null && c.states.TryGetValue(state, out StateMachineBehaviour[] now))
			{
				foreach (StateMachineBehaviour b in now) b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0);
			}
		}

		// A parameter's new value takes the controller's transition that leaves the current state
		// (or any state) on it; the machine starts in its first state.
		void changed(string name, bool value)
		{
			RuntimeAnimatorController c = runtimeAnimatorController;
			if (c == null) return;
			if (state.Length == 0 && c.entry != null) enter(c.entry);
			string to = c.next(state, name, value);
			if (to != null && to != state) enter(to);
		}

		public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) { Play(stateNameHash.ToString(), layer, normalizedTime); }

		public void SetTrigger(string name) { parameters[name] = true; changed(name, true); }
		public void SetBool(string name, bool value) { parameters[name] = value; changed(name, value); }
		public void SetFloat(string name, float value) { parameters[name] = value; }

		public void StopPlayback() { playback = false; }
		public void Update(float deltaTime) { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state, playback ? (Time.time - stateStart) * speed : 0f);
		}
	}

	// The animator controller asset: named states with their scripts (the first is the entry
	// state) and transitions; the host builds it, as the asset is not in the repository.
	public class RuntimeAnimatorController : Object
	{
		internal readonly Dictionary<string, StateMachineBehaviour[]> states = new Dictionary<string, StateMachineBehaviour[]>();
		readonly List<string[]> transitions = new List<string[]>();
		internal string entry;

		public void addState(string stateName, params StateMachineBehaviour[] behaviours)
		{
			if (entry == null) entry = stateName;
			states[stateName] = behaviours;
		}

		// From fromState (null: any state) to toState when the parameter is set to value (a
		// trigger counts as true).
		public void addTransition(string fromState, string parameter, bool value, string toState)
		{
			transitions.Add(new[] { fromState, parameter, value ? "1" : "0", toState });
		}

		internal string next(string fromState, string parameter, bool value)
		{
			foreach (string[] t in transitions)
			{
				if ((t[0] == null || t[0] == fromState) && t[1] == parameter && t[2] == (value ? "1" : "0")) return t[3];
			}
			return null;
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string stateName;
		readonly float elapsed;

		internal AnimatorStateInfo(string stateName, float elapsed)
		{
			this.stateName = stateName;
			this.elapsed = elapsed;
		}

		public float length { get { return 1f; } }
		public float speed { get { return 1f; } }
		public bool loop { get { return false; } }
	}

	public enum AnimatorUpdateMode
	{
		Normal = 0,
		AnimatePhysics = 1,
		UnscaledTime = 2
	}

	// A script on an Animator state; the state machine that calls it is not rebuilt.
	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animation : Behaviour
	{
		string playing;

		public WrapMode wrapMode { get; set; }
		public bool isPlaying { get { return playing != null; } }

		public bool Play() { return Play("default", PlayMode.StopSameLayer); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(PlayMode mode) { return Play("default", mode); }

		public bool Play(string animation, PlayMode mode)
		{
			playing = animation;
			return true;
		}

		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public class ParticleSystem : Component
	{
		bool playing = true;
		bool paused;

		public bool enableEmission { get; set; } = true;
		public float playbackSpeed { get; set; } = 1f;
		public float time { get; set; }
		public bool isPlaying { get { return playing && !paused && gameObject.activeInHierarchy; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { each(withChildren, p => { p.playing = true; p.paused = false; }); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { each(withChildren, p => { p.playing = false; p.paused = false; }); }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { each(withChildren, p => p.time = 0f); }
		public bool IsAlive() { return IsAlive(true); }
		public bool IsAlive(bool withChildren) { return playing; }

		// Jumps the system t seconds ahead (from the start when restart) and leaves it paused.
		public void Simulate(float t) { Simulate(t, true, true, true); }
		public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true, true); }
		public void Simulate(float t, bool withChildren, bool restart) { Simulate(t, withChildren, restart, true); }

		public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
		{
			each(withChildren, p =>
			{
				p.time = restart ? t : p.time + t;
				p.playing = true;
				p.paused = true;
			});
		}

		void each(bool withChildren, Action<ParticleSystem> a)
		{
			if (!withChildren)
			{
				a(this);
				return;
			}
			foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true)) a(p);
		}
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}
}
