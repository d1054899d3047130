using UnityEngine;

/// <summary>
/// Adds no behaviour; every call falls back to the TORVOROAdsBase defaults.
/// </summary>
public class AdMobAds : TORVOROAdsBase {
}
