/// <summary>
/// Ads for the studio's other games. With no such ad to show, the end delegate is called at once.
/// </summary>
public class TORVOROOurAds
{
	private static TORVOROOurAds instance;

	public static TORVOROOurAds ads()
	{
		if (instance == null)
			instance = new TORVOROOurAds();
		return instance;
	}

	public void showAds(AdsDelegateEndAds endDelegate)
	{
		TORVOROBaseAbstract.d("Our ads - nothing to show");
		if (endDelegate != null)
			endDelegate();
	}
}
