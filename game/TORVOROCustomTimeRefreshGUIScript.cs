/*
 * Panel that calls customUpdate about updateNumberPerSecond times per real second, counted in
 * unscaled time so it keeps refreshing while the game is paused.
 */
using UnityEngine;

public abstract class TORVOROCustomTimeRefreshGUIScript : TORVOROGuiPanelInterface
{
    protected float updateNumberPerSecond = 4f;
    protected float timerWaiting;

    public void forceUpdate()
    {
        customUpdate();
    }


    void Update()
    {
        base.onUpdate();
        timerWaiting -= Time.unscaledDeltaTime;
        if (timerWaiting <= 0f)
        {
            // With the default of 4 per second, the next refresh comes 0.25 s later.
            timerWaiting = 1f / updateNumberPerSecond;
            customUpdate();
        }
    }

    public abstract void customUpdate();
}
