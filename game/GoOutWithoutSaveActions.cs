/*
 * Confirms leaving to the main menu. OK leaves at once and Cancel only hides the panel.
 * Save-and-exit opens the parent save panel with this object as its delegate, and when the parent
 * reports a save, the game is stored and then leaves.
 */
using UnityEngine;

public class GoOutWithoutSaveActions : TORVOROGuiPanelInterface, ISaveLoadInterface {
	
	private PanelMultipleSaveLoadActions parent;
	
	#region ISaveLoadInterface c/p
	void ISaveLoadInterface.onCloseDialog () {
		if(parent != null){
			parent.onHide();
		}
	}
	void ISaveLoadInterface.onSaveGameDelegate (string toSave, int id) {
		if(parent != null){
			parent.onCloseClicked();
		}
		asyncGameWasSaved(toSave, id);
	}
	void ISaveLoadInterface.onLoadGameDelegate (string toLoad) {
	}
	#endregion
	
	public void showPanel (PanelMultipleSaveLoadActions newParent){
		parent = newParent;
		base.onShow();
	}

	public void onClickedOK(){
		GameController.get().goToMainMenu();
		
		onClickedCancel();
	}
	
	public void onClickedCancel(){
		onHide();
	}
	
	public void onClickedSaveAndOut(){
		onClickedCancel();
		
		if(parent != null){
			// The parent is reused as a save dialog whose callbacks come back through the
			// ISaveLoadInterface methods above.
			parent.showPanelAs(false);
			parent.setParent (this);
		}
	}
	
	private void asyncGameWasSaved (string toSave, int id) {
		// Slot ids are 1-based, so slot 1 writes saveDate[0].
		Game.config().saveDate[id-1] = Game.getTime();
		Game.get().saveGame(toSave);

		TORVOROAnalyticsUtils.onClickEvent("save game and exit");

		Log.d ("Saving game.... Please wait...");
		
		// The final onClickedOK is queued through the dispatcher instead of being called directly.
		UnityThreadHelper.Dispatcher.Dispatch(() => {
			Log.d ("Game was saved successfully");
			onClickedOK ();
		});
	}
}
