/*
 * Shows or hides its own GameObject with NGUI tweens that ignore the time scale. Each play method
 * activates the object and sets up a new TweenScale or TweenColor. The object starts at zero
 * scale, and reset, hideObj and showObj set it back to zero.
 */
using UnityEngine;

public class TORVOROShowScript : MonoBehaviour
{
    void Awake()
    {
        // Zero scale makes the object invisible until a tween or some other code scales it up.
        this.reset();
    }

    //scaling from 0 to 1
    public void playFadeIn(RunOnThread endDelegate = null)
    {
        this.gameObject.SetActive(true);

        TweenScale tw = TweenScale.Begin(gameObject, 0.5f, Vector3.one);
        // The values from Begin are overwritten, so the fade always grows from zero, whatever the
        // current scale.
        tw.from = Vector3.zero;
        tw.to = Vector3.one;
        tw.duration = 0.5f;
        tw.ignoreTimeScale = true;
        tw.method = UITweener.Method.Linear;
        tw.style = UITweener.Style.Once;
        tw.PlayForward();
        if(endDelegate != null)
            TORVOROThread.onPostStart(this, (int)(tw.duration * 1000), endDelegate);
    }

    public void playBouncing(Vector3 from, Vector3 to, float time = 2.0f)
    {
        this.gameObject.SetActive(true);
        // Assigning Vector2.one to a Vector3 gives (1, 1, 0).
        this.gameObject.transform.localScale = Vector2.one;
        TweenScale tw = TweenScale.Begin(gameObject, time, Vector3.one);
        tw.from = from;
        tw.to = to;
        tw.duration = time;
        tw.ignoreTimeScale = true;
        tw.method = UITweener.Method.Linear;
        // PingPong goes back and forth between from and to until something stops the tween.
        tw.style = UITweener.Style.PingPong;
        tw.PlayForward();
    }

    public void playPulsing(Color startColor, Color endColor, float time = 2.0f)
    {
        this.gameObject.SetActive(true);
        this.gameObject.transform.localScale = Vector2.one;
        TweenColor tw = TweenColor.Begin(gameObject, time, endColor);
        tw.from = startColor;
        tw.to = endColor;
        tw.duration = time;
        tw.ignoreTimeScale = true;
        tw.method = UITweener.Method.Linear;
        tw.style = UITweener.Style.PingPong;
        tw.PlayForward();
    }

    public void reset()
    {
        StopAllCoroutines();
        // Vector2.zero becomes (0, 0, 0).
        this.gameObject.transform.localScale = Vector2.zero;
    }

    public void hideObj()
    {
        this.reset();
        this.gameObject.SetActive(false);
    }

    public void showObj()
    {
        this.reset();
        this.gameObject.SetActive(true);
    }
}
