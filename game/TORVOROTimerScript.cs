/*
 * Counts down whole seconds on a UILabel in HH:MM:SS form and calls finishDelegate once the count
 * passes zero. startTimerFrom arms it and draws the first value right away, and each customUpdate
 * call draws the current value and then subtracts one. finishTimer stops it and blanks the label.
 */
using UnityEngine;

public class TORVOROTimerScript : TORVOROCustomTimeRefreshScript
{
    UILabel lTimer;
    bool isTimerWorking;

    long startTimeInSeconds;

    [HideInInspector]
    public TORVORODelegateOnFinishTimer finishDelegate;

    void Awake()
    {
        if (lTimer == null)
            lTimer = GetComponent<UILabel>();
        this.updateNumberPerSecond = 1;
    }

    public void startTimerFrom(long timeInSeconds, TORVORODelegateOnFinishTimer endDel)
    {
        this.updateNumberPerSecond = 1;
        this.finishDelegate = endDel;

        if (lTimer == null)
            lTimer = GetComponent<UILabel>();

        // Zero or negative input skips the display and fires the callback at once.
        if (timeInSeconds <= 0)
        {
            finishedTimer();
            return;
        }

        this.isTimerWorking = true;
        this.startTimeInSeconds = timeInSeconds;
        this.customUpdate();
    }

    public void finishTimer()
    {
        
        this.updateNumberPerSecond = 1;
        this.isTimerWorking = false;
        this.startTimeInSeconds = -1;
        if (lTimer != null)
        {
            lTimer.text = string.Empty;
        }
    }

    public override void customUpdate()
    {
        if (!this.isTimerWorking)
            return;

        // 3725 gives 01:02:05. Hours do not wrap, so 100000 gives 27:46:40.
        lTimer.text = string.Format("{0:00}:{1:00}:{2:00}", this.startTimeInSeconds / 3600, (this.startTimeInSeconds / 60) % 60, this.startTimeInSeconds % 60);
        startTimeInSeconds--;
        // For startTimerFrom(3), the calls show 03, 02, 01 and then 00. On that fourth call the
        // count drops to -1, so the same call finishes and blanks the label.
        if (this.startTimeInSeconds < 0)
        {
            finishedTimer();
        }
    }

    private void finishedTimer()
    {
        // State is cleared before the callback runs, so the callback can start the timer again.
        this.finishTimer();
        if (this.finishDelegate == null)
            return;

        TORVOROBaseAbstract.d("finishTimer");

        this.finishDelegate();
    }
}
