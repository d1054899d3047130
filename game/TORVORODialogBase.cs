using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog with optional title, message and OK, NO and custom buttons; each button reports its type
/// under the dialog id, then hides the dialog.
/// </summary>
public class TORVORODialogBase : TORVOROGuiPanelInterface
{
	public GameObject btnNO;
	public GameObject btnOK;
	public GameObject btnCustom1;
	
	public UILabel tvTitle;
	public UILabel tvMessage;
	public UIScrollView scrollTextView;
	
	/// <summary>
	/// Stays -1 unless setDialogId is called, so callbacks then receive -1 as the id.
	/// </summary>
	private int dialogID = -1;

    public TORVORODialogBase()
	{}
	
	/// <summary>
	/// Setters return this so a dialog can be configured in one chained expression.
	/// </summary>
	public TORVORODialogBase setDialogId(int dialId)
	{
		dialogID = dialId;
		return this;
	}
	
	/// <summary>
	/// Sets the state for custom button 1.
	/// </summary>
	/// <param name='isVisible'>
	/// Is visible.
	/// </param>
	public TORVORODialogBase setStateForCustomButton1(bool isVisible)
	{
		if(btnCustom1 != null)
		{
			btnCustom1.SetActive(isVisible);
		}
		return this;
	}
	
	/// <summary>
	/// Sets the state for button NO.
	/// </summary>
	/// <param name='isVisible'>
	/// Is visible.
	/// </param>
	public TORVORODialogBase setStateForButtonNO(bool isVisible)
	{
		if(btnNO != null)
		{
			btnNO.SetActive(isVisible);
		}
		return this;
	}
	
	/// <summary>
	/// Sets the state for title.
	/// </summary>
	/// <param name='isVisible'>
	/// Is visible.
	/// </param>
	public TORVORODialogBase setStateForTitle(bool isVisible)
	{
		if(tvTitle != null)
		{
			tvTitle.gameObject.SetActive(isVisible);
		}
		return this;
	}
	
	/// <summary>
	/// Sets the state for button OK.
	/// </summary>
	/// <param name='isVisible'>
	/// Is visible.
	/// </param>
	public TORVORODialogBase setStateForButtonOK(bool isVisible)
	{
		if(btnOK != null)
		{
			btnOK.SetActive(isVisible);
		}
		return this;
	}
	
	/// <summary>
	/// Sets the title and message.
	/// </summary>
	/// <param name='title'>
	/// Title.
	/// </param>
	/// <param name='message'>
	/// Message.
	/// </param>
	public TORVORODialogBase setTitleAndMessage(string title, string message)
	{
		if(tvTitle != null)
		{
			tvTitle.text = title;
		}
		if(tvMessage != null)
		{
			tvMessage.text = message;
		}
		return this;
	}

	/// <summary>
	/// Moves long message text back to its top each time the dialog is shown.
	/// </summary>
	public override void onShowUpdate()
    {
		base.onShowUpdate();
		
		if(scrollTextView != null)
		{
			scrollTextView.ResetPosition();
		}
	}
	
	/// <summary>
	/// The returning callback wins over the plain one; only one of the two is ever called per
	/// click.
	/// </summary>
	public override void onClickClose ()
	{
		if(delegateReturnDialog != null)
		{
			delegateReturnDialog(dialogID, TORVORODialogButtonType.DialogClose, returnDialogObject(TORVORODialogButtonType.DialogClose));
		}
		else if(delegateDialog != null)
		{
			delegateDialog(dialogID, TORVORODialogButtonType.DialogClose);
		}
		onHide();
	}
	
	public virtual void onClickOK()
	{
		if(delegateReturnDialog != null)
		{
			// The returning callback always gets DialogClose as its type here; the pressed button
			// reaches it only through returnDialogObject.
			delegateReturnDialog(dialogID, TORVORODialogButtonType.DialogClose, returnDialogObject(TORVORODialogButtonType.DialogOK));
		}
		else if(delegateDialog != null)
		{
			delegateDialog(dialogID, TORVORODialogButtonType.DialogOK);
		}
		// Hides after the callback, so the callback still sees the dialog open.
		onHide();
	}
	
	public virtual void onClickCancel()
	{
		if(delegateReturnDialog != null)
		{
			delegateReturnDialog(dialogID, TORVORODialogButtonType.DialogClose, returnDialogObject(TORVORODialogButtonType.DialogCancel));
		}
		else if(delegateDialog != null)
		{
			delegateDialog(dialogID, TORVORODialogButtonType.DialogCancel);
		}
		onHide();
	}
	
	public virtual void onClickCustom1()
	{
		if(delegateReturnDialog != null)
		{
			delegateReturnDialog(dialogID, TORVORODialogButtonType.DialogClose, returnDialogObject(TORVORODialogButtonType.DialogCustom1));
		}
		else if(delegateDialog != null)
		{
			delegateDialog(dialogID, TORVORODialogButtonType.DialogCustom1);
		}
		onHide();
	}
}
