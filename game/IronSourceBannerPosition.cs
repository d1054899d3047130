/// <summary>
/// TOP is 1 and BOTTOM is 2, so the zero default names neither.
/// </summary>
public enum IronSourceBannerPosition
{
	TOP=1,
	BOTTOM=2
}
