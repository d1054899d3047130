/*
 * Feedback dialog that keeps the draft text and email in PlayerPrefs between openings and sends
 * them through a DiggerFeedbackScript on the same object. Sending needs internet, a matching email
 * and feedback of at least 5 characters that is not the placeholder; a loading indicator runs
 * during the send. Success clears the stored draft and inputs, confirms and closes; failure logs,
 * shows an error and keeps the draft.
 */
using UnityEngine;
using System.Text;
using System.Text.RegularExpressions;

public class FeedbackUI : TORVOROGuiPanelInterface
{
	private TORVOROFeedback feedbackScript;
	
	public UILabel tvFeedback;
	public UILabel tvEmail;
		
	public UIInput inputFeedback;
	public UIInput inputEmail;
	
	public static FeedbackUI create()
	{
		return TORVOROGuiPanelInterface.create<FeedbackUI>("NEWUI/FeedbackUI", "FeedbackUI");
	}
		
	public override void onShowUpdate()
	{
		tvFeedback.text = PlayerPrefs.GetString("latest_feedback", string.Empty);
		tvEmail.text = PlayerPrefs.GetString("latest_email", string.Empty);
		
		// Placeholders go in only when the feedback is empty; the email placeholder also needs an
		// empty email.
		if(tvFeedback.text.Length <= 0)
		{
			tvFeedback.text = TORVOROLoc.Get("settingsui_your_feedback");
			if(tvEmail.text.Length <= 0)
				tvEmail.text = TORVOROLoc.Get("settingsui_your_email");
		}
	}
	
	public override void onHide ()
	{
		base.onHide ();
		// Saved after base.onHide, so whatever the labels hold, placeholders included, becomes the
		// next draft.
		PlayerPrefs.SetString("latest_feedback", tvFeedback.text);
		PlayerPrefs.SetString("latest_email", tvEmail.text);
	}
	
	public void onClickedFeedback()
	{
		sendFeedback ();
	}

	private bool isValidEmail(string email)
	{
		try 
		{
			// Case-insensitive; the local part is a quoted string or allowed characters with no
			// leading, trailing or doubled dots, and the domain needs a dot followed by a
			// letter-only ending.
			Regex emailRegex = new Regex(@"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$", RegexOptions.IgnoreCase);
			return emailRegex.IsMatch(email);
		} 
		catch 
		{
			return false;
		}
	}
	
	private void sendFeedback()
	{
		if(!TORVOROConst.isInternetConnection)
		{
			Game.get().showNoInternetDialog();
			return;
		}
		
		if(feedbackScript == null)
		{
			feedbackScript = this.GetComponent<DiggerFeedbackScript>();
		}
		
		if(feedbackScript == null)
		{
			return;
		}
		
		string email = tvEmail.text;
		if(!isValidEmail(email))
		{
			DialogUtils.showOKDialog (delegate(int dialogId, TORVORODialogButtonType click){
			}, TORVOROLoc.Get ("settingsui_wrong_email_format"));
			return;
		}
		
		
		string feedback = tvFeedback.text;
		if(feedback == null || feedback.Length < 5 || feedback == TORVOROLoc.Get ("settingsui_your_feedback"))
		{
			DialogUtils.showOKDialog (delegate(int dialogId, TORVORODialogButtonType click){
			}, TORVOROLoc.Get ("settingsui_add_your_feedback"));
			return;
		}
		
		
		Game.get().startLoadingIAP();
		feedbackScript.sendFeedback(delegate() 
		{
			return "<b>USER EMAIL:</b> " + email + "<br><b>FEEDBACK:</b> " + feedback + "<br><br>";
		}, 
		delegate(bool wasSuccess) 
		{
			Game.get().stopLoadingIAP();
			
			if(!wasSuccess)
			{
				TORVOROBaseAbstract.e ("Send feedback failed");
				DialogUtils.showOKDialog (null, TORVOROLoc.Get ("dialog_send_feedback_failed"));
				return;
			}
			
			PlayerPrefs.SetString("latest_feedback", string.Empty);
			PlayerPrefs.SetString("latest_email", string.Empty);
			PlayerPrefs.Save();
			
			inputFeedback.value = string.Empty;
			inputEmail.value = string.Empty;
			
			
			onShowUpdate();
			TORVOROBaseAbstract.i ("Send feedback - " + wasSuccess);
			DialogUtils.showOKDialog (null, TORVOROLoc.Get ("dialog_send_feedback_success"));
			onClickClose();
		});
	}
}
