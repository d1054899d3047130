/*
 * Controls one tutorial step. setAs binds it to its step id and parent, showTutorial replays its
 * entrance tween and animation from the start, and closeThisStep hides it and reports back to the
 * parent.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
    private TutorialDiggerActions parentActions;
    private int tutorialStep;
    public UILabel tvInfo;
    public TweenPosition animPos;
    private Animator movieAnim;
    public string toPlay = "tutorialShowAnim";

    private void Awake()
    {
        movieAnim = GetComponent<Animator>();
    }

    public void setAs(int id, TutorialDiggerActions parent)
    {
        parentActions = parent;
        tutorialStep = id;
    }

    public void showTutorial()
    {
        if (animPos != null)
        {
            animPos.enabled = true;
            animPos.ResetToBeginning();
            animPos.PlayForward();
        }

        if (movieAnim == null)
        {
            movieAnim = GetComponent<Animator>();
        }

        if (movieAnim != null)
        {
            // Plays the configured state from normalized time 0, so a step shown again restarts
            // instead of resuming.
            movieAnim.Play(toPlay, 0, 0f);
        }
    }

    public void closeThisStep()
    {
        gameObject.SetActive(false);
        // Relies on setAs having been called first to supply the parent.
        parentActions.closedTutorialFor(tutorialStep, this);
    }
}
