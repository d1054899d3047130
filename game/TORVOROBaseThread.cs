/*
 * Runs ThreadFunction on a new thread and lets the main thread poll for its end. WaitFor, run as a
 * coroutine, calls Update each frame; Update runs OnUpdateOnMainThread until IsDone is set, then
 * runs OnFinished once and stops the loop.
 */
using System.Threading;
using System.Collections;

public class TORVOROBaseThread {
	private bool m_IsDone = false;
	private object m_Handle = new object();
	private Thread m_Thread = null;
	public bool IsDone {
		get {
			bool tmp;
			lock (m_Handle)
			{
				tmp = m_IsDone;
			}
			return tmp;
		}
		set {
			lock (m_Handle)
			{
				m_IsDone = value;
			}
		}
	}
	public virtual void Start() {
		m_Thread = new Thread(Run);
		m_Thread.Start();
	}
	public virtual void Abort() {
		if (m_Thread != null) {
			m_Thread.Abort();
		}
	}
	protected virtual void ThreadFunction() { }
	protected virtual void OnFinished() { }
	protected virtual void OnUpdateOnMainThread() { }
	public virtual bool Update() {
		if (IsDone) {
			OnFinished();
			return true;
		}
		OnUpdateOnMainThread();
		return false;
	}
	public IEnumerator WaitFor() {
		while (!Update()) {
			// When the game is closing, the loop ends without calling OnFinished.
			if (TORVOROConst.isClosing) {
				break;
			}
			yield return null;
		}
	}
	private void Run() {
		ThreadFunction();
		IsDone = true;
	}
}
