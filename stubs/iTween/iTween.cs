// Stand-in for iTween (iTween animation library; not rebuilt): ValueTo and MoveTo add an iTween
// component to the object, which advances each Update by Time.deltaTime (or unscaledDeltaTime with
// "ignoretimescale") over "time" seconds after "delay", with a linear curve. ValueTo sends the value
// to "onupdate" on "onupdatetarget" by SendMessage; MoveTo sets the position. At the end "oncomplete"
// is sent to "oncompletetarget" (default: the object itself). Keys are read in any letter case.
// A new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private enum Kind { Value, Move }

	private Kind kind;
	private Hashtable args;
	private float time;
	private float delay;
	private float elapsed;
	private bool ignoreTimeScale;
	private bool started;
	private bool stopped;
	private object from;
	private object to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Value, args);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, args);
	}

	/// <summary>Stops every tween on the object, and on its children when includeChildren is true.</summary>
	public static void Stop(GameObject target, bool includeChildren)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Dispose();
		if (!includeChildren)
			return;
		foreach (Transform child in target.transform)
			Stop(child.gameObject, true);
	}

	public static void Stop(GameObject target)
	{
		Stop(target, false);
	}

	private static void Launch(GameObject target, Kind kind, Hashtable given)
	{
		Hashtable args = new Hashtable();
		foreach (DictionaryEntry e in given)
			args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		foreach (iTween running in target.GetComponents<iTween>()) {
			if (running.kind == kind)
				running.Dispose();
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		if (kind == Kind.Value) {
			tween.from = args["from"];
			tween.to = args["to"];
		}
	}

	private void Dispose()
	{
		stopped = true;
		Destroy(this);
	}

	void Update()
	{
		if (stopped)
			return;
		float step = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0f) {
			delay -= step;
			if (delay > 0f)
				return;
			step = -delay;
		}
		if (!started) {
			started = true;
			if (kind == Kind.Move) {
				bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
				from = local ? transform.localPosition : transform.position;
				to = args["position"];
			}
		}
		elapsed += step;
		float t = time <= 0f ? 1f : Math.Min(elapsed / time, 1f);
		Apply(Lerp(from, to, t));
		if (t >= 1f) {
			Dispose();
			Send("oncomplete", "oncompletetarget", args["oncompleteparams"]);
		}
	}

	private void Apply(object value)
	{
		if (kind == Kind.Move) {
			if (args.ContainsKey("islocal") && (bool)args["islocal"])
				transform.localPosition = (Vector3)value;
			else
				transform.position = (Vector3)value;
			return;
		}
		Send("onupdate", "onupdatetarget", value);
	}

	private void Send(string methodKey, string targetKey, object value)
	{
		string method = args[methodKey] as string;
		if (string.IsNullOrEmpty(method))
			return;
		GameObject target = args[targetKey] as GameObject;
		if (target == null)
			target = gameObject;
		if (value == null)
			target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		else
			target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	private static float F(float a, float b, float t)
	{
		return a + (b - a) * t;
	}

	private static object Lerp(object a, object b, float t)
	{
		if (b is Vector3) {
			Vector3 va = (Vector3)a, vb = (Vector3)b;
			return new Vector3(F(va.x, vb.x, t), F(va.y, vb.y, t), F(va.z, vb.z, t));
		}
		if (b is Vector2) {
			Vector2 va = (Vector2)a, vb = (Vector2)b;
			return new Vector2(F(va.x, vb.x, t), F(va.y, vb.y, t));
		}
		if (b is Color) {
			Color ca = (Color)a, cb = (Color)b;
			return new Color(F(ca.r, cb.r, t), F(ca.g, cb.g, t), F(ca.b, cb.b, t), F(ca.a, cb.a, t));
		}
		return F(Convert.ToSingle(a), Convert.ToSingle(b), t);
	}
}
