/// <summary>
/// Runs onUpdate every frame and calls customUpdate about updateNumberPerSecond times per second of
/// scaled game time, so refreshes slow down or stop with Time.timeScale; forceUpdate refreshes at
/// once.
/// </summary>
public abstract class TORVOROCustomRealTimeRefreshScript : TORVOROFunctionsBase
{
   protected float updateNumberPerSecond = 4f;
    protected float timerWaiting;


    public virtual void onUpdate()
    {
    }
    void Awake()
    {
        timerWaiting = 0;
    }

    public void forceUpdate()
    {
        customUpdate();
    }

    void Update()
    {
        onUpdate();
        timerWaiting -= UnityEngine.Time.deltaTime;
        if (timerWaiting <= 0f)
        {
            timerWaiting = 1f / updateNumberPerSecond;
            customUpdate();
        }
    }

    public abstract void customUpdate();
}
