/// <summary>
/// The ad shown before the menu: an interstitial through TORVOROAds when its rules allow one. The
/// end delegate runs when the ad closes, or at once when none is shown.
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
		TORVOROAds ads = TORVOROAds.ads();
		if (ads == null)
		{
			if (endDelegate != null)
				endDelegate();
			return;
		}
		ads.delegateEndAds = delegate()
		{
			ads.delegateEndAds = null;
			if (endDelegate != null)
				endDelegate();
		};
		ads.openInterstitialAds();
	}
}
