/*
 * Shared base that gives subclasses a one-shot countdown timer and empty handlers for button
 * notifications.
 */
using UnityEngine;

public class TORVOROFunctionsBase : MonoBehaviour, IButtonToParentNotifier
{
    private float timerTimeToEnd;


    protected void startTimer(float ms)
    {
        // Takes milliseconds, so startTimer(1500) stores 1.5 seconds, which updateTimer then
        // counts down in unscaled time.
        timerTimeToEnd = ms / 1000f;
    }

    protected void stopTimer()
    {
        timerTimeToEnd = -1f;
    }

    protected virtual void onTimerEnd()
    {
    }

    protected virtual void onTimerUpdate(float toEnd)
    {
    }

    protected void updateTimer()
    {
        // Only a positive remaining time counts down, so stopTimer's -1 and a finished timer's 0
        // both leave it idle.
        if (timerTimeToEnd <= 0.0f)
            return;
        timerTimeToEnd -= Time.unscaledDeltaTime;
        onTimerUpdate(timerTimeToEnd);
        if (timerTimeToEnd <= 0.0f)
        {
            timerTimeToEnd = 0;
            onTimerEnd();
        }
    }

    public virtual void onNotifyFromButton(int btnID, int actionID)
    {
    }
    public virtual void onNotifyFromButton(int btnID, int actionID, GameObject sender)
    {
    }
}
