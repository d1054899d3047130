/*
 * OK buys a new life through GameController and then hides the panel; Cancel only hides it.
 */
using UnityEngine;

public class DoYouWantToBuyNewLifeActions : TORVOROGuiPanelInterface {
	public void onClickedOK(){

		TORVOROAnalyticsUtils.onClickEvent("buy new life - continue playing");
		GameController.get().buyNewLifeForDiggi(false);
		
		onClickedCancel();
	}
	
	public void onClickedCancel(){
		onHide();
	}
}
