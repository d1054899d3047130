// Stand-in for Unity's coroutine and timer machinery (Unity engine; not rebuilt): Coroutine, the yield instructions, AsyncOperation, and the runners for coroutines and Invoke that EngineHost steps.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingOn;
		internal int yieldFrame;
		internal bool yieldedAtEndOfFrame;
		internal double resumeAt;
		internal bool done;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Unity also provides WaitForFixedUpdate, WaitUntil and WaitWhile. This stub defines none of
	/// them, and any yielded object that ready does not recognise resumes on the next frame.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	// Polled once a frame: the coroutine waits while keepWaiting is true.
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float seconds;
		double until = -1;

		public WaitForSecondsRealtime(float time) { seconds = time; }

		public override bool keepWaiting
		{
			get
			{
				if (until < 0) until = Time.realtimeD + seconds;
				return Time.realtimeD < until;
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		float prog;
		Action<AsyncOperation> onCompleted;

		public bool isDone { get { return checkDone(); } }
		public float progress { get { return isDone ? 1f : prog; } internal set { prog = value; } }
		public bool allowSceneActivation { get; set; } = true;

		public event Action<AsyncOperation> completed
		{
			add
			{
				if (isDone) value(this);
				else onCompleted += value;
			}
			remove { onCompleted -= value; }
		}

		internal virtual bool checkDone() { return done; }

		internal void complete()
		{
			done = true;
			prog = 1f;
			Action<AsyncOperation> a = onCompleted;
			onCompleted = null;
			if (a == null) return;
			try
			{
				a(this);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}

	// Something finished by a background task (WWW, UnityWebRequest): the coroutine that yields it
	// waits for the task at its next check, so it always resumes one frame later.
	internal interface INetWait
	{
		void waitDone();
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> all = new List<Coroutine>();
		static bool inEndOfFrame;

		internal static void clear() { all.Clear(); }

		internal static Coroutine start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: routine is null");
				return null;
			}
			if (owner.m_Destroyed || owner.m_Dying || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.root = routine;
			c.methodName = methodName;
			c.stack.Push(routine);
			all.Add(c);
			advance(c);
			return c;
		}

		// Stops the owner's coroutines that match (all of them when match is null).
		internal static void stop(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine c in all)
			{
				if (c.owner == (object)owner && !c.done && (match == null || match(c))) c.done = true;
			}
		}

		internal static void run(bool endOfFrame)
		{
			inEndOfFrame = endOfFrame;
			foreach (Coroutine c in all.ToArray())
			{
				if (c.done) continue;
				if (c.owner.m_Destroyed || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
					continue;
				}
				if (ready(c, endOfFrame)) advance(c);
			}
			inEndOfFrame = false;
			all.RemoveAll(c => c.done);
		}

		static bool ready(Coroutine c, bool endOfFrame)
		{
			object y = c.waitingOn;
			if (y is WaitForEndOfFrame) return endOfFrame && !(c.yieldFrame == Time.frameCount && c.yieldedAtEndOfFrame);
			if (endOfFrame || c.yieldFrame >= Time.frameCount) return false;
			if (y is WaitForSeconds) return Time.timeD + Time.tolerance >= c.resumeAt;
			if (y is Coroutine other) return other.done;
			if (y is INetWait net)
			{
				net.waitDone();
				return true;
			}
			if (y is AsyncOperation op) return op.isDone;
			return true;
		}

		// Runs the coroutine to its next yield; a yielded IEnumerator runs nested, in place.
		static void advance(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.done = true;
					return;
				}
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0)
					{
						c.done = true;
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested && !(y is INetWait))
				{
					c.stack.Push(nested);
					continue;
				}
				c.waitingOn = y;
				c.yieldFrame = Time.frameCount;
				c.yieldedAtEndOfFrame = inEndOfFrame;
				if (y is WaitForSeconds w) c.resumeAt = Time.timeD + w.seconds;
				return;
			}
		}
	}

	internal static class Invokes
	{
		sealed class Entry
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeat;
			public bool cancelled;
		}

		static readonly List<Entry> all = new List<Entry>();

		internal static void clear() { all.Clear(); }

		internal static void add(MonoBehaviour owner, string method, float time, float repeat)
		{
			all.Add(new Entry { owner = owner, method = method, at = Time.timeD + Math.Max(0f, time), repeat = repeat });
		}

		internal static void cancel(MonoBehaviour owner, string method)
		{
			foreach (Entry e in all)
			{
				if (e.owner == (object)owner && (method == null || e.method == method)) e.cancelled = true;
			}
		}

		internal static void run()
		{
			foreach (Entry e in all.ToArray())
			{
				if (e.cancelled) continue;
				if (e.owner.m_Destroyed)
				{
					e.cancelled = true;
					continue;
				}
				if (Time.timeD + Time.tolerance < e.at) continue;
				if (e.repeat > 0f) e.at += e.repeat;
				else e.cancelled = true;
				EngineHost.callMethod(e.owner, e.method, null, false);
			}
			all.RemoveAll(e => e.cancelled);
		}
	}
}
