/*
 * Runs a tabbed user panel in which each entry of panelButtons pairs with the panel at the same
 * index in shoopPanels. Selecting a tab marks its button checked, shows its panel and hides all
 * others. Selecting the tab that is already open only refreshes its panel. alreadyOpen holds the
 * last tab chosen by a click, and onSelectBtnWithId reads it before onClickButton updates it, so
 * that order must be kept. The "btn4" button opens the IAP shop instead of a tab.
 */
using UnityEngine;

public class BackpackCardActions : MonoBehaviour {

	public TORVOROGuiPanelInterface[] shoopPanels;

	public BelteRex.CheckButtonScript[] panelButtons;

	[HideInInspector]
	public int alreadyOpen = -1;

	//-----------------------------------------------------
	//-----------------------------------------------------
	void  Awake  (){
		alreadyOpen = -1;
		// alreadyOpen is still -1 here, so the full show/hide loop runs and panel 0 becomes
		// visible. alreadyOpen stays -1, so a later click on btn0 runs the full loop again.
		onSelectBtnWithId(0);
	}
	//---
	public int  getPrevState  (){
		return alreadyOpen;
	}
	public void goUp () {
		try {
			// The panel at index 3 is cast to MissionsActions. If it is another type, the cast
			// throws and the exception is only logged.
			MissionsActions missions = (MissionsActions)shoopPanels[3];
			missions.onShowUpdate();
			missions.goUp();
		}
		catch(System.Exception e) { Debug.LogException(e); }
	}
	//-----------------------------------------------------
	//-----------------------------------------------------
	
	
	//-----------------------------------------------------
	//-----------------------------------------------------
	public void  onClickButton  (string nameID ){
		// Game time is paused for every nameID, including ones that match no branch.
		Time.timeScale = 0;
		if("btn0".Equals(nameID)){
			// Selection runs before alreadyOpen changes, so it compares against the previous tab.
			// Clicking btn1 twice shows it on the first click and only calls onShowUpdate on the
			// second.
			onSelectBtnWithId(0);
			alreadyOpen = 0;

			TORVOROAnalyticsUtils.onClickEvent("open stats");
			GameController.showTutorialFor(TutorialType.TUTORIAL_USER_PANEL);
		}
		else if("btn1".Equals(nameID)){
			onSelectBtnWithId(1);
			alreadyOpen = 1;

			TORVOROAnalyticsUtils.onClickEvent("open backpack");
			GameController.showTutorialFor(TutorialType.TUTORIAL_BACKPACK);
		}
		else if("btn2".Equals(nameID)){
			onSelectBtnWithId(2);
			alreadyOpen = 2;

			TORVOROAnalyticsUtils.onClickEvent("open actions");
			GameController.showTutorialFor(TutorialType.TUTORIAL_ACTIONS);
		}
		else if("btn3".Equals(nameID)){
			onSelectBtnWithId(3);
			alreadyOpen = 3;

			TORVOROAnalyticsUtils.onClickEvent("open missions");
			GameController.showTutorialFor(TutorialType.TUTORIAL_MISSIONS);
		}
		else if("btn4".Equals(nameID)){
			TORVOROAnalyticsUtils.onClickEvent("open IAP shop");
			GameController.get().openIAPShoop();
		}
	}
	//-----------------------------------------------------
	//-----------------------------------------------------
	
	private void  onSelectBtnWithId  (int id){
		
		// Re-selecting the open tab refreshes it without touching any button states.
		if(alreadyOpen == id){
			if(0 <= id && id < panelButtons.Length ){
				shoopPanels[id].onShowUpdate();
			}
			return;
		}
		
		// The loop is bounded by panelButtons, so shoopPanels must hold at least as many entries.
		for(int i=0; i < panelButtons.Length; ++i){
			BelteRex.CheckButtonScript item =  panelButtons[i];
			if(i == id){
				item.updateButtonState(true);
				shoopPanels[i].onShow();
			}
			else {
				item.updateButtonState(false);
				shoopPanels[i].onHide();
			}
		}
	}
}
