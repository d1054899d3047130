/// <summary>
/// Five toggle kinds numbered 0 to 4, with soundButton as the default.
/// </summary>
public enum TORVOROButtonToogleType
{
	soundButton,
	musicButton,
	vibrateButton,
	notificationButton,
	customButton,
}
