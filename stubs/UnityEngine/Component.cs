// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity engine; not rebuilt): components on a GameObject; MonoBehaviour scripts get Unity's messages, coroutines and Invoke from EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_Go;
		internal bool m_Awoken;
		internal bool m_EnabledCalled;

		public GameObject gameObject { get { return m_Go; } }
		public Transform transform { get { return m_Go == null ? null : m_Go.transformComp; } }
		public string tag { get { return m_Go.tag; } set { m_Go.tag = value; } }

		internal override string m_GetName() { return m_Go == null ? base.m_GetName() : m_Go.name; }
		internal override void m_SetName(string value) { if (m_Go == null) base.m_SetName(value); else m_Go.name = value; }

		// Whether the component itself is switched on (Behaviour.enabled; always for others).
		internal virtual bool m_EnabledSelf { get { return true; } }

		public bool CompareTag(string tag) { return m_Go.CompareTag(tag); }

		public T GetComponent<T>() { return m_Go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_Go.GetComponent(type); }
		public Component GetComponent(string type) { return m_Go.GetComponent(type); }
		public T[] GetComponents<T>() { return m_Go.GetComponents<T>(); }
		public void GetComponents<T>(List<T> results) { m_Go.GetComponents(results); }
		public Component[] GetComponents(Type type) { return m_Go.GetComponents(type); }
		public T GetComponentInChildren<T>() { return m_Go.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_Go.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return m_Go.GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive) { return m_Go.GetComponentInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_Go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_Go.GetComponentsInChildren<T>(includeInactive); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { m_Go.GetComponentsInChildren(includeInactive, results); }
		public void GetComponentsInChildren<T>(List<T> results) { m_Go.GetComponentsInChildren(false, results); }
		public Component[] GetComponentsInChildren(Type type) { return m_Go.GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return m_Go.GetComponentsInChildren(type, includeInactive); }
		public T GetComponentInParent<T>() { return m_Go.GetComponentInParent<T>(); }
		public Component GetComponentInParent(Type type) { return m_Go.GetComponentInParent(type); }

		/// <summary>
		/// Unity's Component also has BroadcastMessage and SendMessageUpwards. This stub forwards
		/// only the SendMessage overloads to the GameObject.
		/// </summary>
		public void SendMessage(string methodName) { m_Go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_Go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_Go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_Go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				EngineHost.syncComponent(this);
			}
		}

		internal override bool m_EnabledSelf { get { return m_Enabled; } }

		// True once OnEnable has run and until OnDisable (the object active, the component enabled).
		public bool isActiveAndEnabled { get { return m_EnabledCalled && !m_Destroyed; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;
		bool guiLayout = true;

		public bool useGUILayout { get { return guiLayout; } set { guiLayout = value; } }

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.start(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = EngineHost.callMethod(this, methodName, value, value != null);
			if (!(r is IEnumerator e))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Coroutines.start(this, e, methodName);
		}

		/// <summary>
		/// Unity's MonoBehaviour also offers StopCoroutine by Coroutine, IEnumerator or method
		/// name. This stub has no StopCoroutine, only this call that stops every coroutine of the
		/// script.
		/// </summary>
		public void StopAllCoroutines() { Coroutines.stop(this, c => true); }

		// Invoke timers run on scaled time, after the coroutines of the frame.
		public void Invoke(string methodName, float time) { Invokes.add(this, methodName, time, -1f); }
		/// <summary>
		/// InvokeRepeating and IsInvoking, which Unity's MonoBehaviour has, are absent here. From
		/// this class, Invokes.add only ever gets a repeat of -1, a one-shot timer.
		/// </summary>
		public void CancelInvoke() { Invokes.cancel(this, null); }
		public void CancelInvoke(string methodName) { Invokes.cancel(this, methodName); }
	}
}
