/// <summary>
/// Analytics events for what the player clicks; they go to the log.
/// </summary>
public class TORVOROAnalyticsUtils
{
	public static void onClickEvent(string eventName)
	{
		TORVOROBaseAbstract.d("Analytics event: " + eventName);
	}
}
