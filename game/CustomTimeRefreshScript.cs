using UnityEngine;

public abstract class CustomTimeRefreshScript : MonoBehaviour
{
    protected float updateNumberPerSecond = 4f;
    protected float timerWaiting = 0f;

    void Awake()
    {
        timerWaiting = 0;
    }

    public abstract void customUpdate();

    public void forceUpdate()
    {
        customUpdate();
    }

    void Update()
    {

        timerWaiting -= Time.unscaledDeltaTime;
        if (timerWaiting <= 0)
        {

            // The timer restarts at a full interval rather than carrying overshoot. At the default
            // 4 calls a second that is 0.25 s, and since the timer starts at 0 the first call
            // happens on the first frame.
            timerWaiting = 1.0f / updateNumberPerSecond;
            customUpdate();
        }

    }
}
