/*
 * Overlay panel that shows one tutorial at a time over a click-blocking background and records
 * completion in PlayerPrefs keys of "new_tutorial_" plus the enum number. A stored value above 0
 * means done; a missing or non-positive value means the tutorial may still show. Closing marks
 * both the passed id and the open tutorial done, resets the open one to none, closes the panel and
 * fires endDelegate.
 */
using UnityEngine;

public class TutorialGui : TORVOROGuiPanelInterface
{
	public GameObject unclicableBackground;
	public TutorialDiggerActions[] allTutorials;
	public TutorialType currentOpenTutorial = TutorialType.TUTORIAL_NONE;
	public AdsDelegateEndAds endDelegate;
	
	public static TutorialGui create()
	{
		return TORVOROGuiPanelInterface.create<TutorialGui> ("NEWUI/TutorialGui", "TutorialGui");
	}
	
	public override void onAwake(TORVOROData data)
	{
		for(int i = 0; i < allTutorials.Length; i++)
		{
			TutorialDiggerActions tutorial = allTutorials[i];
			tutorial.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides every tutorial first so only one is ever visible. The enum value indexes allTutorials
	/// directly, so the array order must match TutorialType; TUTORIAL_NONE shows the panel alone.
	/// </summary>
	public void onShowTutorial(TutorialType tutorial)
	{
		for(int i = 0; i < allTutorials.Length; i++)
		{
			allTutorials[i].gameObject.SetActive(false);
		}
		
		if(tutorial == TutorialType.TUTORIAL_NONE)
		{
			unclicableBackground.SetActive(false);
		}
		else
		{
			unclicableBackground.SetActive(true);
		}
		
		onShow();
		if(tutorial != TutorialType.TUTORIAL_NONE)
		{
			allTutorials[(int)tutorial].startTutorialFor(tutorial, this);
		}
		currentOpenTutorial = tutorial;
		
		// Every sound stops whenever a tutorial screen is shown, the none case included.
		FactorySoundManager.factory().stopAllSounds();
	}
	
	public void onGoNextWithTutorial()
	{
		// Meant for while a real tutorial is open; it calls whichever entry the current enum value
		// indexes.
		allTutorials[(int)currentOpenTutorial].goNextWithTutorial();
	}
	
	public static bool canShowTutorialFor(TutorialType tutId)
	{
		int pref = PlayerPrefs.GetInt("new_tutorial_" + (int)tutId, -1);
		
		if(pref > 0) 
		{ 
			return false;
		}

		return true;
	}
	
	public void onCloseTutorial(int toClose)
	{
		// toClose and currentOpenTutorial may differ, so both are marked; 10 is simply a positive
		// value.
		PlayerPrefs.SetInt("new_tutorial_" + toClose, 10);
		PlayerPrefs.SetInt("new_tutorial_" + (int)currentOpenTutorial, 10);
		PlayerPrefs.Save();
		
		currentOpenTutorial = TutorialType.TUTORIAL_NONE;
		onClickClose();
		
		if(endDelegate != null)	{ endDelegate(); }
	}
	
	public static void clearTutorial()
	{
		// -5 is non-positive, so every tutorial becomes showable again; turnOffTutorial does the
		// reverse with 10.
		PlayerPrefs.SetInt("new_tutorial_" + (int)TutorialType.TUTORIAL_3, -5);
		PlayerPrefs.SetInt("new_tutorial_" + (int)TutorialType.TUTORIAL_2, -5);
		PlayerPrefs.SetInt("new_tutorial_" + (int)TutorialType.TUTORIAL_1, -5);
		PlayerPrefs.SetInt("new_tutorial_" + (int)TutorialType.TUTORIAL_NONE, -5);
		PlayerPrefs.Save();
	}
	
	public static void turnOffTutorial()
	{
		PlayerPrefs.SetInt("new_tutorial_" + (int)TutorialType.TUTORIAL_3, 10);
		PlayerPrefs.SetInt("new_tutorial_" + (int)TutorialType.TUTORIAL_2, 10);
		PlayerPrefs.SetInt("new_tutorial_" + (int)TutorialType.TUTORIAL_1, 10);
		PlayerPrefs.SetInt("new_tutorial_" + (int)TutorialType.TUTORIAL_NONE, 10);
		PlayerPrefs.Save();
	}
	
	public static void turnOffTutorialFor(TutorialType type)
	{
		PlayerPrefs.SetInt("new_tutorial_" + (int)type, 10);
		PlayerPrefs.Save();
	}
}
