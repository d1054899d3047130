/// <summary>
/// Explicit values 0 to 3, with Unknown at 0 and therefore the default.
/// </summary>
public enum DiggerNotificationType
{
	Unknown = 0,

	DailyComeBack = 1,

	SpecialOffersSales = 2,

	DailyFreeDiamondsAds = 3
}
