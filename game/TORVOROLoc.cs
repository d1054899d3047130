/// <summary>
/// Short name for TORVOROLocalization.Get.
/// </summary>
public class TORVOROLoc
{
	public static string Get(string key)
	{
		return TORVOROLocalization.Get(key);
	}
}
