/*
 * Starts or stops a set of legacy Animation components together, and stops them all on Awake.
 */
using UnityEngine;

public class TORVOROStartStopAnimationScript : MonoBehaviour
{
    public Animation[] animations;

    void Awake()
    {
        this.stopAnimations();
    }

    public void playAnimations(string animationToPlay, WrapMode wrapMode)
    {
        for (int i = 0; i < animations.Length; i++)
        {
            animations[i].wrapMode = wrapMode;
            // PlayMode.StopAll stops any other clip playing on the same Animation before this one
            // starts.
            animations[i].Play(animationToPlay, PlayMode.StopAll);
        }
    }

    public void stopAnimations()
    {
        for (int i = 0; i < animations.Length; i++)
        {
            animations[i].Stop();
        }
    }
}
