/// <summary>
/// DialogOK is 0 and therefore the default, and the three custom slots take 3 to 5; YES is the OK button.
/// </summary>
public enum TORVORODialogButtonType{
	DialogOK,
	DialogCancel,
	DialogClose,
	DialogCustom1,
	DialogCustom2,
	DialogCustom3,
	YES = DialogOK
}
