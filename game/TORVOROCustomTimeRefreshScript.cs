/*
 * Calls onUpdate every frame and customUpdate about updateNumberPerSecond times per second,
 * counted in unscaled time so refreshes continue when timeScale is zero.
 */
using UnityEngine;

public abstract class TORVOROCustomTimeRefreshScript : TORVOROFunctionsBase
{
    protected float updateNumberPerSecond = 4f;
    protected float timerWaiting;


    public virtual void onUpdate()
    {
    }
    void Awake()
    {
        // Zero makes the first Update call customUpdate immediately.
        timerWaiting = 0;
    }

    public void forceUpdate()
    {
        customUpdate();
    }

    void Update()
    {
        onUpdate();
        timerWaiting -= Time.unscaledDeltaTime;
        if (timerWaiting <= 0f)
        {
            timerWaiting = 1f / updateNumberPerSecond;
            customUpdate();
        }
    }

    public abstract void customUpdate();
}
