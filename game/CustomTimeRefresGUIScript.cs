using UnityEngine;

/// <summary>
/// Same throttled refresh as CustomTimeRefreshScript, but built on TORVOROGuiPanelInterface.
/// </summary>
public abstract class CustomTimeRefresGUIScript : TORVOROGuiPanelInterface
{
	protected float updateNumberPerSecond = 4f;
	protected float timerWaiting = 0f;

    public abstract void customUpdate();

    /// <summary>
    /// Runs customUpdate at once without touching the timer, so the next timed call still comes on
    /// schedule.
    /// </summary>
    public void forceUpdate()
    {
        customUpdate();
    }

    void Update()
    {

        timerWaiting -= Time.unscaledDeltaTime;
        if (timerWaiting <= 0)
        {

            timerWaiting = 1.0f / updateNumberPerSecond;
            customUpdate();
        }

    }
}
