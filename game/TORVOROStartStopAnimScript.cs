/*
 * Plays or freezes a set of Animators together, and freezes them all on Awake.
 */
using UnityEngine;

public class TORVOROStartStopAnimScript : MonoBehaviour
{
    public Animator[] animators;

    void Awake()
    {
        this.stopAnimations();
    }

    public void playAnimations(string animationToPlay, float speedTime)
    {
        for (int i = 0; i < animators.Length; i++)
        {
            animators[i].speed = speedTime;
            // Layer -1 and normalized time 0 restart the state from its beginning on each
            // Animator.
            animators[i].Play(animationToPlay, -1, 0);
        }
    }

    public void stopAnimations()
    {
        for (int i = 0; i < animators.Length; i++)
        {
            // Speed 0 freezes the current frame instead of rewinding.
            animators[i].speed = 0;
        }
    }
}
