/*
 * Shows a modal message with a title and text, pausing game time while it is open. The OK and
 * Cancel handlers pass the stored messageID back to GameController, restore time and hide the
 * panel.
 */
using UnityEngine;

public class MessageActions : TORVOROGuiPanelInterface {
	
	public UILabel tvTitle;
	public UILabel tvMessage;
	public UIButton btnOk;
	public UIButton btnCancel;
	
	private int messageID;

	private Vector3 startPos;
	
	public UIScrollView scrollView;
	
	// Use this for initialization
	void  Start  (){
		btnOk.gameObject.SetActive(true);
		btnCancel.gameObject.SetActive(false);

		if(scrollView != null){
			scrollView.ResetPosition();
		}
	}
	
	public override TORVOROGuiPanelInterface onShow () {
		base.onShow();

		if(scrollView != null){
			scrollView.ResetPosition();
		}

		startPos = new Vector3(0f, 0f, 0f);
		return this;
	}
	
	public void showMessageFor ( DialogActionsTypes messageId, string message, string title) {
		
		// While a message is already showing, new requests are dropped, not queued.
		if(this.gameObject.activeSelf) {return;}
		
		// Kept so the click handlers can report which dialog was answered.
		messageID = (int)messageId;
			
		tvTitle.text = title;
		tvMessage.text = message;
			
		btnOk.gameObject.SetActive(true);
		btnCancel.gameObject.SetActive(false);
		
		// Paused here and set back to 1 only by onClickOK or onClickCancel.
		Time.timeScale = 0f;
			
		onShow();
	}
	
	public void showInfoMessage ( string message, string title) {
		
		if(this.gameObject.activeSelf) {return;}
		
		// -100 is the value passed back, cast to DialogActionsTypes, when an info message is
		// answered.
		messageID=-100;
			
		tvTitle.text = title;
		tvMessage.text = message;
			
		btnOk.gameObject.SetActive(true);
		btnCancel.gameObject.SetActive(false);
		
		Time.timeScale = 0f;
			
		onShow();
	}

	public void showMessageFor ( DialogActionsTypes messageId, string message) {
		showMessageFor(messageId, message, "Message");
	}
	
	/// <summary>
	/// Cancel is hidden by each show call, so this must be called after showing to offer it.
	/// </summary>
	public void setBtnCancelEnabled(bool isEnabled){
		btnCancel.gameObject.SetActive(isEnabled);
	}

	public void onClickOK(){
		GameController.get().messageClicked(true, (DialogActionsTypes)messageID);
		Time.timeScale = 1f;
		onHide();
	}
	
	public void onClickCancel(){
		GameController.get().messageClicked (false, (DialogActionsTypes)messageID);
		Time.timeScale = 1f;
		onHide();
	}
}
