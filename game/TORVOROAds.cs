/*
 * Presents every TORVOROAdsBase component on the same GameObject as one ad front end. Awake makes
 * the first instance the static singleton and collects the provider components into _adsList.
 * Later calls ask the providers in list order whether an ad is ready, ask them to load one, or
 * show one. Showing an ad pauses time and audio; if no provider shows it, the close path runs at
 * once. Closing resumes audio and fires the end delegates, and wasAlreadyCalled, reset by each
 * open call, keeps the interstitial close from running twice. Reward listeners are told about
 * availability through callUpadateRewardAdsAvability.
 */
using System;
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;

public abstract class TORVOROAds : MonoBehaviour {
    protected static TORVOROAds _ads;
    /// <summary>
    /// Set once the close path has run for the current show; openInterstitialAds and openRewardAds
    /// reset it to false, so each show gets at most one audio resume and onCloseAds call.
    /// </summary>
    private bool wasAlreadyCalled;

    protected List<TORVOROAdsBase> _adsList = new List<TORVOROAdsBase>();
    /// <summary>
    /// Index of the provider last tried for a rewarded ad; -1 means none yet, so the first step
    /// lands on index 0.
    /// </summary>
    private int lastRewardedAdsID = -1;

    /// <summary>
    /// Round-robin position for interstitials; starting at -1 makes the first attempt use provider
    /// 0.
    /// </summary>
    private int lastInterstitialAdsID = -1;

    /// <summary>
    /// -1 means no timestamp yet; both getTimeInMs methods treat that as their first call and set
    /// it.
    /// </summary>
    private long lastTimeInMs = -1;

    //facebook ads ready to show
    protected FBAds facebookAds;

    protected AdMobAds admobAds;

    //delegates AD's
    public AdsDelegateEndAds delegateEndAds;

    public AdsDelegateEndRewardAds delegateEndRewardAds;
    public AdsDelegateEndAds delegateCloseRewardAds;
    private TORVOROGuiPanelInterface adsPauseView;

    /// <summary>
    /// Listeners are kept in the order added, and duplicates are allowed.
    /// </summary>
    private List<RewardAdsInterface> rewardedListeners = new List<RewardAdsInterface>();
		
		//----------------------------------------------
		// VIRTUAL METHODS
		//----------------------------------------------
		protected virtual void onAwake () {}
		protected virtual void onCloseAds () {}
		protected virtual void onCloseRewardsAds () {}
		/// <summary>
		/// Returning true cancels the show, and the open method runs the close path instead. With
		/// this default, an ad is shown only when a subclass overrides it to return false.
		/// </summary>
		protected virtual bool onPreOpenAds (bool isForceShow, bool isReward) {
			return true;
		}
		protected virtual void beforeShowAds () {}

		//----------------------------------------------
		// PUBLIC METHODS
		//----------------------------------------------
        public virtual bool isRewardAdsAvailable()
        {
            // Only the rewarded check looks at the connection; openInterstitialAds checks the
            // connection itself before asking isInterstitialAdsAvailable.
            if (!TORVOROConst.isInternetConnection)
            {
                return false;
            }

            if (_adsList == null || _adsList.Count == 0)
            {
                return false;
            }
            // True as soon as any one provider reports a rewarded ad ready; the scan stops at the
            // first hit.
            for (int i = 0; i < _adsList.Count; i ++)
            {
                if (_adsList[i].isRewardAdsAvailable())
                {
                    return true;
                }
            }
            return false;
        }

        public virtual bool isInterstitialAdsAvailable()
        {
            if (_adsList == null || _adsList.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < _adsList.Count; i ++)
            {
                if (_adsList[i].isInterstitialAdsAvailable())
                {
                    return true;
                }
            }
            return false;
        }

		/// <summary>
		/// Runs the close path only if it has not already run since the last open call.
		/// </summary>
		public void closeAdsAndCallDelegates () {
			if (wasAlreadyCalled) {
				return;
			}

            forceCloseAdsAndCallDelegates ();
		}

		/// <summary>
		/// Runs regardless of wasAlreadyCalled and then marks the close as done, so a later
		/// closeAdsAndCallDelegates for the same show does nothing.
		/// </summary>
		public void forceCloseAdsAndCallDelegates () {
			TORVOROBaseAbstract.i ("ADS - forceCloseAdsAndCallDelegates");
			wasAlreadyCalled = true;
			FactorySoundManager.factory().resumeAllAudio();
			
			onCloseAds ();

			if (delegateEndAds != null) {
				delegateEndAds();
			}
		}

		/// <summary>
		/// Audio resume and onCloseAds run only if no close has run yet. A success always reaches
		/// delegateEndRewardAds; a failure reaches it only on the first close. Example: a failure
		/// and then a success for one show give delegate(false) with the resume, then
		/// delegate(true) without it.
		/// </summary>
		public void closeRewardsAdsAndCallDelegates (bool isSuccess) {
			TORVOROBaseAbstract.i ("ADS - closeRewardsAdsAndCallDelegates " + isSuccess);
			if (!wasAlreadyCalled) {
				FactorySoundManager.factory ().resumeAllAudio ();
				onCloseAds ();
			}
			if (isSuccess) {
				if (delegateEndRewardAds != null) {
					delegateEndRewardAds (isSuccess);
				}
			} else {
				if (wasAlreadyCalled) {
					return;
				}

				if (delegateEndRewardAds != null) {
					delegateEndRewardAds (isSuccess);
				}
			}
			wasAlreadyCalled = true;
		}

		/// <summary>
		/// Only notifies delegateCloseRewardAds; it neither resumes audio nor touches
		/// wasAlreadyCalled.
		/// </summary>
		public void userCloseRewardsAdsAndCallCloseDelegates () {
			if (delegateCloseRewardAds != null) {
				delegateCloseRewardAds();
			}
		}

		//----------------------------------------------
		// PRIVATE METHODS
		//----------------------------------------------


    public void requestInterstitialAds()
    {
        // Nothing is requested while any provider already has an interstitial ready.
        if (isInterstitialAdsAvailable()) {
			return;
        }

        TORVOROBaseAbstract.i("Requesting interstitial ads...");
        if (_adsList == null) {
            return;
        }

        // request every still NOT prepared instance to make it available later
        for (int i = 0; i < _adsList.Count; i++)
        {
            // Only providers that are not ready are asked to load, so ready ones keep their loaded
            // ad.
            if (!_adsList[i].isInterstitialAdsAvailable())
            {
                _adsList[i].requestInterstitialAds();
            }
        }
    }

    public void requestRewardAds()
    {
        if (isRewardAdsAvailable()) {
			return;
        }

        TORVOROBaseAbstract.i("Requesting reward ads...");
        if (_adsList == null) {
            return;
        }

        // request every still NOT prepared instance to make it available later
        for (int i = 0; i < _adsList.Count; i++)
        {
            if (!_adsList[i].isRewardAdsAvailable())
            {
                _adsList[i].requestRewardAds();
            }
        }
    }

    public void openInterstitialAds(bool forceOpen = false)
    {
        // Cleared first so the close path for this show can run once, whichever branch ends it.
        wasAlreadyCalled = false;

        // With no connection or no ready ad, the end delegates still fire at once, so the caller
        // always gets a callback. It then tries to recover by checking the connection or
        // requesting new interstitials.
        if (!TORVOROConst.isInternetConnection || !isInterstitialAdsAvailable()) {
            closeAdsAndCallDelegates();

            if (!TORVOROConst.isInternetConnection) {
                TORVORO.checkInternetConnection();
            } else {
                requestInterstitialAds();
            }
            return;
        }

        // true from the hook means do not show; see onPreOpenAds.
        if (onPreOpenAds (forceOpen, false)) {
			closeAdsAndCallDelegates ();
			return;
        }
        
        TORVORO.instance().startLoadingADS();
        _onShowInterstitialAds();
    }

    public void openRewardAds()
    {
        wasAlreadyCalled = false;

        // Failure is reported through the reward close with false. Unlike the interstitial path,
        // no new rewarded ads are requested here.
        if (!TORVOROConst.isInternetConnection || !isRewardAdsAvailable()) {
            closeRewardsAdsAndCallDelegates(false);
            
            if (!TORVOROConst.isInternetConnection) {
                TORVORO.checkInternetConnection();
            }
            return;
        }

        if (onPreOpenAds (false, true)) {
			closeRewardsAdsAndCallDelegates (false);
			return;
        }
        
        TORVORO.instance().startLoadingADS();
        onShowRewardAds();
    }

    protected void _onShowInterstitialAds()
    {
        TORVOROBaseAbstract.i("===== SHOWING INTERSTITIAL ADS ===== ");

        // On success only the beforeShowAds hook runs; the close comes later from whoever calls
        // the close methods. On failure it closes at once.
        if (createInterstitialAds())
        {
            beforeShowAds ();
            return;
        }
		closeAdsAndCallDelegates();
    }

    protected void onShowRewardAds()
    {
        TORVOROBaseAbstract.i("===== SHOWING REWARD ADS ===== ");

		if (_createRewardAds()) {
			return;
		}
        closeRewardsAdsAndCallDelegates(false);
    }

    /// <summary>
    /// Pauses time and audio before trying. It then shows the ad of the first provider in list
    /// order that reports one ready and returns that provider's result.
    /// </summary>
    private bool _createRewardAds()
    {
        Time.timeScale = 0;
        FactorySoundManager.factory().pauseAllAudio();

        // show only available reward instances
        for (int i = 0; i < _adsList.Count; i++)
        {
            if (_adsList[i].isRewardAdsAvailable())
            {
                return _adsList[i].onShowRewardAds();
            }
        }

        for (int i = 0; i < _adsList.Count; i++)
        {
            lastRewardedAdsID++;
            if (lastRewardedAdsID >= _adsList.Count)
            {
                lastRewardedAdsID = 0;
            }

            TORVOROBaseAbstract.d("Try to show rewarded ads with id: " + lastRewardedAdsID);
            if (_adsList[lastRewardedAdsID].isRewardAdsAvailable())
            {
                return _adsList[lastRewardedAdsID].onShowRewardAds();
            }
        }
        
        return false;
    }

    /// <summary>
    /// Steps round-robin from the provider after the last one tried and wraps at the end, trying
    /// each provider once. Example with 2 providers: from -1 it tries 0, then 1. If 0 succeeded,
    /// the next call starts at 1. Availability is not checked here; a provider that cannot show
    /// must return false.
    /// </summary>
    private bool createInterstitialAds()
    {
        Time.timeScale = 0;
        FactorySoundManager.factory().pauseAllAudio();

        for (int i = 0; i < _adsList.Count; i ++)
        {
            lastInterstitialAdsID++;
            if (lastInterstitialAdsID >= _adsList.Count)
            {
                lastInterstitialAdsID = 0;
            }

            TORVOROBaseAbstract.d("Try to show interstitial ads with id: " + lastInterstitialAdsID);
            if (_adsList[lastInterstitialAdsID].onShowInterstitialAds())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// On the first call it stores now minus timeBetweenAdsInMs and returns 0, so the interval
    /// already counts as elapsed. Example: interval 60000, first call at T stores T-60000, and a
    /// call at T+1000 returns 61000.
    /// </summary>
    protected long getTimeInMsSinceLastShowAndShowNextTime()
    {
        if (lastTimeInMs == -1)
        {
            TORVOROBaseAbstract.d("===== SHOW ADS NEXT TIME ===== ");
            lastTimeInMs = BelteRexV2.getTimeInMiliseconds() - TORVOROConst.timeBetweenAdsInMs;
            return 0;
        }
        else
        {
            long timeInMs = BelteRexV2.getTimeInMiliseconds() - lastTimeInMs;
            TORVOROBaseAbstract.d("ADS ===== " + timeInMs);
            return timeInMs;
        }
    }

    /// <summary>
    /// On the first call it stores now and returns 100 times the interval, a value well above it.
    /// Later calls measure from that first call until updateAdsShowingTime resets the baseline.
    /// </summary>
    protected long getTimeInMsSinceLastShow()
    {
        if (lastTimeInMs == -1)
        {
            TORVOROBaseAbstract.d("===== SHOW ADS AFTER DEF TIME ===== ");
            lastTimeInMs = BelteRexV2.getTimeInMiliseconds();
            
            return TORVOROConst.timeBetweenAdsInMs*100L;
        }
        else
        {
            long timeInMs = BelteRexV2.getTimeInMiliseconds() - lastTimeInMs;
            TORVOROBaseAbstract.d("ADS ===== " + timeInMs);
            return timeInMs;
        }
    }

    public void updateAdsShowingTime()
    {
        lastTimeInMs = BelteRexV2.getTimeInMiliseconds();
    }

    public void addRewardedListener(RewardAdsInterface listener)
    {
        if (rewardedListeners == null)
        {
            rewardedListeners = new List<RewardAdsInterface>();
        }
        rewardedListeners.Add(listener);
    }

    /// <summary>
    /// callAsUnavailable makes every listener receive false, whatever the providers report.
    /// </summary>
    public void callUpadateRewardAdsAvability(bool callAsUnavailable = false)
    {
        if (rewardedListeners == null)
        {
            return;
        }
        bool available = isRewardAdsAvailable();

        if (callAsUnavailable)
        {
            available = false;
        }

        for (int i = 0; i < rewardedListeners.Count; i ++)
        {
            rewardedListeners[i].onRewardedAdsIsUpdated(available);
        }
    }

    public static TORVOROAds ads()
    {
        return _ads;
    }

    /// <summary>
    /// The first instance becomes the singleton and persists across scene loads. A later instance
    /// destroys its own GameObject and skips provider collection.
    /// </summary>
    private void Awake()
    {
        if (_ads == null)
        {
            _ads = this;
        }
        else if (_ads != this)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);


        // Only providers on this same GameObject are collected. Their component order sets the
        // priority used by the availability checks and reward showing.
        TORVOROAdsBase[] adsComps = GetComponents<TORVOROAdsBase>();
        if (adsComps != null)
        {
            for (int i = 0; i < adsComps.Length; i++)
            {
                _adsList.Add(adsComps[i]);
            }
        }

        onAwake();
    }
}
