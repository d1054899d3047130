/// <summary>
/// Callback receiving a dialog id, the pressed button type and an untyped object that receivers
/// must cast themselves.
/// </summary>
public delegate void DelegateOnDialogClickedWithReturn(int dialogId,TORVORODialogButtonType dialogReturnType,object returnObj);
