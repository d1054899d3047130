/// <summary>
/// Explicit values 1, 3 and 4 leave 0 and 2 unnamed, so casting either of those yields no named
/// member.
/// </summary>
public enum DialogActionsTypes
{
	DIALOG_GIFT_MINUS_500=1,
	DIALOG_BUILD_BASE_FAILED=3,
	DIALOG_BUILD_BASE_FAILED_NOT_ENOUGHT_RESOURCES=4,
}
