/// <summary>
/// The game's ad manager: the TORVOROAds singleton with the providers (TORVOROAdsBase) on its own
/// GameObject; TORVOROAds.ads() reaches it.
/// </summary>
public class AdsMgr : TORVOROAds
{
}
