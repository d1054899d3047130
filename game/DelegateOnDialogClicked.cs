/// <summary>
/// Tells which button of which dialog was clicked.
/// </summary>
public delegate void DelegateOnDialogClicked(int dialogId, TORVORODialogButtonType dialogReturnType);
