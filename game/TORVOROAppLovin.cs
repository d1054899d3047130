/*
 * Connects AppLovin interstitial and rewarded ads to the shared ads base. Each show method checks
 * availability first, and when nothing is ready it starts loading a replacement and returns false.
 * Start gives the plugin this GameObject's name as its listener and preloads both ad kinds. The
 * plugin's string events then arrive at onAppLovinEventReceived, which reports failures, displays
 * and closes to the TORVOROAds singleton and reloads each ad kind after use.
 */
using System;
using UnityEngine;

  public class TORVOROAppLovin : TORVOROAdsBase {

    public string SDK_KEY = "YOUR_APPLOVIN_SDK_KEY";

    // interstitial stuff. 
    public override  bool isInterstitialAdsAvailable () {
        if(AppLovin.HasPreloadedInterstitial(null)) {
            return true;
        }
        return false;
    }

    public override bool isRewardAdsAvailable () {
        if(AppLovin.IsIncentInterstitialReady(null)) {
            return true;
        }
        return false;
    }

    public override bool onShowInterstitialAds () {
        if (isInterstitialAdsAvailable ()) {
            d ("We have an AppLovin interstitial and showing it right now");
            AppLovin.ShowInterstitial ();

            return true;
        }
        else {
            w ("No AppLovin interstitial ads....");
            // Starts loading an interstitial so a later call can find one ready; returning false
            // tells the caller nothing was shown.
            AppLovin.PreloadInterstitial (null);
                return false;
        }
    }

    public override bool onShowRewardAds () {
        if (isRewardAdsAvailable ()) {
            d ("We have an AppLovin reward video and showing it right now");

            AppLovin.ShowRewardedInterstitial ();
            return true;
        }
        else {
            w ("No applovin interstitial ads....");
            // Same pattern as the interstitial path: start loading a rewarded ad for next time and
            // report that none was shown.
            AppLovin.LoadRewardedInterstitial (null);
            return false;
        }
    }

    void Start() {
        AppLovin appLovinPlugin = AppLovin.getDefaultPlugin ();
        if (appLovinPlugin == null) {
            e ("Error in AppLovin - can't create default plugin");
            return;
        }

        // Set SDK key and initialize SDK
        AppLovin.SetSdkKey( SDK_KEY );
        AppLovin.InitializeSdk();

        // The listener is registered by GameObject name, so the name this object has at this
        // moment is the one the plugin is given.
        AppLovin.SetUnityAdListener( gameObject.name );

        AppLovin.PreloadInterstitial(null);
        AppLovin.LoadRewardedInterstitial(null);
    }

    // event handling section
    void onAppLovinEventReceived(string ev) {
        d("ADS: onAppLovinEventReceived - " + ev);
        // The rewarded failure is matched by substring, but the interstitial failure below needs
        // an exact match. An interstitial failure event with extra text therefore falls through to
        // the other handlers. The false passed here is the same flag that is true only on
        // REWARDAPPROVED.
        if(ev.Contains("LOADREWARDEDFAILED")) {
            TORVOROAds.ads().closeRewardsAdsAndCallDelegates(false);
            return;
        }

        if(ev.Equals("LOADINTERFAILED")) {
            TORVOROAds.ads().closeAdsAndCallDelegates();
            return;
        }

        // Interstitial events are checked first, and anything they don't claim goes to reward
        // handling. Events that match nothing are only logged.
        if(onInterstitialEvents(ev)) {
            return;
        }

        onRewardVideoEvents(ev);
    }

    private bool onInterstitialEvents(string ev) {

        if(ev.Contains("DISPLAYEDINTER")) {
            TORVOROAds.ads().updateAdsShowingTime();
            return true;
        }

        // The next interstitial is requested before the close is reported, so loading starts as
        // soon as the shown one is dismissed.
        if(ev.Contains("HIDDENINTER")) {
            AppLovin.PreloadInterstitial(null);
            TORVOROAds.ads().closeAdsAndCallDelegates();
            return true;
        }

        return false; 
    }

    private void onRewardVideoEvents(string ev) {
        // Only an approved reward ends the rewarded flow here. It refreshes the show time, starts
        // loading the next rewarded ad and passes true.
        if(ev.Contains("REWARDAPPROVED")) {
            TORVOROAds.ads().updateAdsShowingTime();
            AppLovin.LoadRewardedInterstitial(null);
            TORVOROAds.ads().closeRewardsAdsAndCallDelegates(true);
        }
    }
}
