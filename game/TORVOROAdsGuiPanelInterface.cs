/*
 * A GUI panel for an ad slot: clicking reports DialogOK with id -1 to the return delegate if set,
 * else to the plain delegate, and then hides without destroying the panel.
 */
using UnityEngine;

public class TORVOROAdsGuiPanelInterface : TORVOROGuiPanelInterface {
	public UITexture whereShowTex;

	//----------------------------------------------
	// GUI METHODS
	//----------------------------------------------
	public void onClickedAds () {
		if (delegateReturnDialog != null) {
			delegateReturnDialog(-1, TORVORODialogButtonType.DialogOK, returnDialogObject(TORVORODialogButtonType.DialogOK));
		} else if (delegateDialog != null) {
			delegateDialog(-1, TORVORODialogButtonType.DialogOK);
		}
		onHide ();
	}
	
	//----------------------------------------------
	// OVERRIDE METHODS
	//----------------------------------------------
	public override void onHide () {
		// Forced false before the base hide, so every hide keeps the panel object alive.
		destroyOnHide = false;
		base.onHide ();
	}
}
