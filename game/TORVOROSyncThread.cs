using UnityEngine;

public class TORVOROSyncThread : TORVOROSyncBaseThread {
    private RunOnThreadFinish onFinish;
	public long ID = -1;

    /// <summary>
    /// The timer is registered with TORVORO so it gets ticked. Call destroy to unregister it.
    /// </summary>
    public static TORVOROSyncThread onPostStart(int timeToWaitInMs,
    	RunOnThreadFinish onMainDel) {
    	TORVOROSyncThread th = new TORVOROSyncThread();
        th.onFinish = onMainDel;
        th.startTimer(timeToWaitInMs);
        TORVORO.instance().addTimer(th);
        return th;
    }
    protected override void OnFinished() {
    	if (onFinish != null) {
			onFinish();
		}
    }

    public void destroy() {
        TORVORO.instance().removeTimer(this);
    }
}
