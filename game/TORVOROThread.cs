/*
 * Wraps TORVOROBaseThread with delegates. onThread runs on a worker thread, onRunOnMainUpdate runs
 * each frame on the main thread while the worker runs, and onFinish runs on the main thread once
 * the worker is done. The per-frame polling is a coroutine started on the given MonoBehaviour, so
 * no thread is started when that is null.
 */
using UnityEngine;
using System.Threading;

/*
	WARRNING: Do not create new objects or use most of Unity objects or functions in this class
*/


public class TORVOROThread : TORVOROBaseThread {
	private RunOnThread onThread;
	private RunOnThreadFinish onFinish;
	private RunOnThreadFinish onRunOnMainUpdate;

	public static TORVOROThread onStart(MonoBehaviour parentToRun,
		RunOnThread onThreadFunc, RunOnThreadFinish onFinishFunc) {
		if (parentToRun == null) {
			return null;
		}
		TORVOROThread th = new TORVOROThread();
		th.onThread += onThreadFunc;
		th.onFinish += onFinishFunc;
		// Starts the worker before the polling coroutine, so onThread may already be running when
		// onStart returns.
		th.goWithThread(parentToRun);	
		return th;
	}
	public static TORVOROThread onStart(MonoBehaviour parentToRun,
		RunOnThread onThreadFunc, RunOnThreadFinish onFinishFunc,
		RunOnThreadFinish onMainUpdate) {
		if (parentToRun == null) {
			return null;
		}
		TORVOROThread th = new TORVOROThread();
		th.onThread += onThreadFunc;
		th.onFinish += onFinishFunc;
		th.onRunOnMainUpdate += onMainUpdate;
		th.goWithThread(parentToRun);	
		return th;
	}
	public static TORVOROThread onStart(MonoBehaviour parentToRun,
		RunOnThread onThreadFunc) {
		if (parentToRun == null) {
			return null;
		}
		TORVOROThread th = new TORVOROThread();
		th.onThread = onThreadFunc;
		th.goWithThread(parentToRun);	
		return th;		
	}
	/// <summary>
	/// Waits on a worker thread so the main thread keeps running, then calls onMainDel from the
	/// main thread after timeToWaitInMs.
	/// </summary>
	public static void onPostStart(MonoBehaviour parentToRun,
    	int timeToWaitInMs, RunOnThread onMainDel) {
		if (parentToRun == null) {
			return;
		}
        onStart(parentToRun, delegate() {
            wait(timeToWaitInMs);
        }, delegate() {
            if (onMainDel != null) {
                onMainDel();
            }
        });
    }
    /// <summary>
    /// Both wait and sleep block the calling thread, so calling them on the main thread stalls the
    /// frame.
    /// </summary>
    public static void wait(int miliseconds) {
    	Thread.Sleep(miliseconds);
    }
    public static void sleep(int miliseconds) {
    	Thread.Sleep(miliseconds);
    }
	private void goWithThread(MonoBehaviour parentToRun) {	
		Start();
		if (parentToRun != null) {
			// The coroutine belongs to the parent, so if the parent is destroyed or its GameObject
			// deactivated, onFinish is never called.
			parentToRun.StartCoroutine(WaitFor());
		} else {
			TORVOROBaseAbstract.e("ParentToRun for thread is null!!! - goWithThread");
		}
	}
	protected override void ThreadFunction() {
		if (onThread != null) {
			onThread();
		}
	}
	protected override void OnUpdateOnMainThread() {
		if (onRunOnMainUpdate != null) {
			onRunOnMainUpdate();
		}
	}
	protected override void OnFinished() {
		if (onFinish != null) {
			onFinish();
		}
    }
}
