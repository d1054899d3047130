/// <summary>
/// Message dialogs on the small dialog prefab: one with OK and Cancel, one with OK alone. The
/// clicked button reaches the delegate (OK as DialogOK, Cancel as DialogCancel).
/// </summary>
public class DialogUtils
{
	private const string DIALOG_PREFAB = "smallDialogUI";

	public static TORVORODialogBase showDialogYesNo(string message, string title, DelegateOnDialogClicked dialogDel)
	{
		return showDialog(message, title, dialogDel, true);
	}

	public static TORVORODialogBase showOKDialog(string message, string title, DelegateOnDialogClicked dialogDel)
	{
		return showDialog(message, title, dialogDel, false);
	}

	/// <summary>
	/// A message without a title.
	/// </summary>
	public static TORVORODialogBase showOKDialog(DelegateOnDialogClicked dialogDel, string message)
	{
		return showDialog(message, null, dialogDel, false);
	}

	private static TORVORODialogBase showDialog(string message, string title, DelegateOnDialogClicked dialogDel, bool withCancel)
	{
		TORVORODialogBase dialog = TORVORODialog.GetDialog<TORVORODialogBase>(DIALOG_PREFAB, title, message, dialogDel);
		if (dialog == null)
		{
			TORVOROBaseAbstract.e("Can't show dialog: " + message);
			return null;
		}
		dialog.setStateForTitle(title != null && title.Length > 0);
		dialog.setStateForButtonOK(true);
		dialog.setStateForButtonNO(withCancel);
		dialog.setStateForCustomButton1(false);
		dialog.onShow();
		return dialog;
	}
}
