using UnityEngine;

/// <summary>
/// The steps of one tutorial, shown one at a time. A step closes when it is tapped
/// (TutorialScript.closeThisStep) or when the game moves the tutorial on (goNextWithTutorial); after
/// the last step the tutorial is closed through TutorialGui, which marks it as shown.
/// </summary>
public class TutorialDiggerActions : MonoBehaviour
{
	public TutorialScript[] steps;

	private TutorialType tutorialType = TutorialType.TUTORIAL_NONE;
	private TutorialGui parentGui;
	private int activeStep = -1;
	private bool stepsAttached;

	public void startTutorialFor(TutorialType type, TutorialGui parent)
	{
		tutorialType = type;
		parentGui = parent;
		attachSteps();

		for (int i = 0; i < steps.Length; i++)
		{
			steps[i].gameObject.SetActive(false);
		}
		gameObject.SetActive(true);

		activeStep = -1;
		showStep(0);
	}

	/// <summary>
	/// Each step learns its index, and a tap on the step closes it.
	/// </summary>
	private void attachSteps()
	{
		if (stepsAttached)
		{
			return;
		}
		stepsAttached = true;
		for (int i = 0; i < steps.Length; i++)
		{
			TutorialScript step = steps[i];
			step.setAs(i, this);
			UIButton btn = step.GetComponent<UIButton>();
			if (btn == null)
			{
				btn = step.gameObject.AddComponent<UIButton>();
			}
			EventDelegate.Add(btn.onClick, step.closeThisStep);
		}
	}

	public void goNextWithTutorial()
	{
		if (activeStep < 0)
		{
			return;
		}
		steps[activeStep].gameObject.SetActive(false);
		showStep(activeStep + 1);
	}

	/// <summary>
	/// A step that closed itself moves the tutorial to the step after it.
	/// </summary>
	public void closedTutorialFor(int stepID, TutorialScript step)
	{
		if (stepID != activeStep)
		{
			return;
		}
		showStep(stepID + 1);
	}

	private void showStep(int stepID)
	{
		if (stepID >= steps.Length)
		{
			finishTutorial();
			return;
		}
		activeStep = stepID;
		steps[stepID].gameObject.SetActive(true);
		steps[stepID].showTutorial();
	}

	private void finishTutorial()
	{
		activeStep = -1;
		gameObject.SetActive(false);
		parentGui.onCloseTutorial((int)tutorialType);
	}
}
