/*
 * Shows a localized reward text with the reward's icon, then hides itself.
 */
using UnityEngine;

public class RewardDialogAction : TORVOROGuiPanelInterface {
	
	public UILabel descReward;
	
	public UI2DSprite descIcoItem;
	
	public void showDescriptionFor(RewardType item, int number){
		descReward.text = (Localization.Get("reward_desc_you_win")) + " "
			+ number + " " + (Localization.Get("reward_desc_you_win_2"));
		
		descIcoItem.sprite2D = Game.factory().getActionTexture((int) item);
			
		onShow();
		
		// The callback, scheduled with the value 1000, hides this panel without user input.
		TORVOROThread.onPostStart(this, 1000, delegate {
			onHide();		
		});
	}
}
