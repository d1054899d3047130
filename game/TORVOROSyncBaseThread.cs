/*
 * A frame-driven countdown: updateTimer, called once per frame, subtracts Time.deltaTime and calls
 * OnFinished once the time runs out.
 */
using UnityEngine;

public class TORVOROSyncBaseThread {
    private float timerTimeToEnd = 0;

    protected void startTimer(float ms) {
        // Takes milliseconds and stores seconds, so 1500 becomes 1.5.
        timerTimeToEnd = ms / 1000;
    }
    protected void stopTimer() {
        timerTimeToEnd = -1;
    }

    protected virtual void onTimerEnd() { }
    protected virtual void onTimerUpdate(float toEnd) { }

    public bool updateTimer() {
        // A negative value means no timer is running, and finishing sets -1 so OnFinished fires
        // only once.
        if (timerTimeToEnd < 0f) {
            return true;
        }
        timerTimeToEnd = timerTimeToEnd - Time.deltaTime;
        if (timerTimeToEnd <= 0) {
            timerTimeToEnd = -1;
            OnFinished();
            return true;
        }
        return false;
    }

    protected virtual void OnFinished() { }
}
