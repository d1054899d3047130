/*
 * Shows Chartboost interstitial and rewarded video ads from one persistent component, and keeps
 * gameplay frozen while an ad is up. The static onShowAds and onShowRewardAds reach the instance
 * stored in Awake. That instance checks connectivity, and the remove-ads purchase for
 * interstitials, then either shows a cached ad or only requests caching. openAds sets isAdsOpen,
 * shows the blocking object and stops time; the SDK callbacks wired in SetupDelegates call
 * closeAds to undo this, and some of them also resume the game. A completed rewarded video grants
 * diamonds and shows the congratulations dialog, and that dialog's visibility decides whether the
 * later close callback tears down the ad state.
 */
using UnityEngine;
using System;
using BelteRex;

public class AdsChartboost : CustomTimeRefreshScript
{
    /// <summary>
    /// Set only by the first instance to run Awake; while it is null the static entry points return
    /// without doing anything.
    /// </summary>
    static AdsChartboost _ads;
    /// <summary>
    /// Activated by openAds and deactivated at start, on close and on reward completion; every use
    /// is null-checked.
    /// </summary>
    public GameObject unclicableObj;
    /// <summary>
    /// Shown only by didCompleteRewardedVideo and hidden everywhere else; while it is active,
    /// didCloseRewardedVideo skips closeAds.
    /// </summary>
    public GameObject congratsDialog;
    /// <summary>
    /// Set active after each shown ad without a null check, so it must be assigned before any ad is
    /// shown.
    /// </summary>
    public GameObject btnClose;
    /// <summary>
    /// True from openAds until the next closeAds; didFailToLoadInterstitial reads it to tell an
    /// open ad from a background cache failure.
    /// </summary>
    public Boolean isAdsOpen = false;
    /// <summary>
    /// Guards SetupDelegates so each handler is added to the static SDK events only once.
    /// </summary>
    bool itWasSetup = false;

    //show or not show setting
    bool showInterstitial = true;
    /// <summary>
    /// These flags are returned by the matching shouldDisplay callbacks; no code here changes them.
    /// </summary>
    bool showMoreApps = true;
    bool showRewardedVideo = true;
    public static bool isAdsVisible = false;

    /// <summary>
    /// Returns null until some instance has run Awake.
    /// </summary>
    public static AdsChartboost ads()
    {
        return _ads;
    }

    /// <summary>
    /// The first instance claims the static slot and subscribes to the SDK; any later duplicate
    /// destroys its own GameObject.
    /// </summary>
    void Awake()
    {
        if (_ads == null)
        {
            _ads = this;
            // RemoveDelegates has an empty body, so itWasSetup is the only guard against double
            // subscription.
            RemoveDelegates();
            SetupDelegates();
        }
        else if (_ads != this)
        {
            Destroy(gameObject);
        }

        // This will make sure everything works nicely through scene changes
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Turns off the SDK's pause-for-click-confirmation and turns on auto-caching, then runs
    /// onCustomStart to hide the overlays and preload ads.
    /// </summary>
    void Start()
    {
        ChartboostSDK.Chartboost.setShouldPauseClickForConfirmation(false);
        //setAutoCacheAds
        ChartboostSDK.Chartboost.setAutoCacheAds(true);

        onCustomStart();
    }
    /// <summary>
    /// The SDK events are static, so the handlers stay attached for this object's lifetime. A
    /// second subscription would run each handler twice per event, for example calling closeAds
    /// twice.
    /// </summary>
    private void SetupDelegates()
    {
        if (this.itWasSetup)
        {
            return;
        }

        this.itWasSetup = true;

        ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        ChartboostSDK.Chartboost.didDismissInterstitial += didDismissInterstitial;
        ChartboostSDK.Chartboost.didCloseInterstitial += didCloseInterstitial;
        ChartboostSDK.Chartboost.didClickInterstitial += didClickInterstitial;
        ChartboostSDK.Chartboost.didCacheInterstitial += didCacheInterstitial;
        ChartboostSDK.Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        ChartboostSDK.Chartboost.didDisplayInterstitial += didDisplayInterstitial;

        ChartboostSDK.Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
        ChartboostSDK.Chartboost.didDismissMoreApps += didDismissMoreApps;
        ChartboostSDK.Chartboost.didCloseMoreApps += didCloseMoreApps;
        ChartboostSDK.Chartboost.didClickMoreApps += didClickMoreApps;
        ChartboostSDK.Chartboost.didCacheMoreApps += didCacheMoreApps;
        ChartboostSDK.Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
        ChartboostSDK.Chartboost.didDisplayMoreApps += didDisplayMoreApps;

        ChartboostSDK.Chartboost.didFailToRecordClick += didFailToRecordClick;

        ChartboostSDK.Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        ChartboostSDK.Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        ChartboostSDK.Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        ChartboostSDK.Chartboost.didClickRewardedVideo += didClickRewardedVideo;
        ChartboostSDK.Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        ChartboostSDK.Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
        ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        ChartboostSDK.Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;

        ChartboostSDK.Chartboost.didCacheInPlay += didCacheInPlay;
        ChartboostSDK.Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;

        ChartboostSDK.Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;

        ChartboostSDK.Chartboost.willDisplayVideo += willDisplayVideo;
    }

    private void RemoveDelegates()
    {
    }


    #region Custom

    /// <summary>
    /// Empty override of the base class's refresh hook; this component does no periodic work.
    /// </summary>
    public override void customUpdate()
    {
    }

    void onCustomStart()
    {
        updateNumberPerSecond = 2;
        if (unclicableObj != null)
        {
            unclicableObj.SetActive(false);
        }
        if (congratsDialog != null)
        {
            congratsDialog.SetActive(false);
        }

        // Preloads both ad types at the default location so the first request can show at once
        // instead of only caching.
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);

    }

    #endregion

    /// <summary>
    /// Closes without calling resumeGame, so the game's own pause state is left as it is.
    /// </summary>
    public void closeADSByUser()
    {
        closeAds(false);
    }

    /// <summary>
    /// needToCheck is ignored; all checks happen in createNormalAds.
    /// </summary>
    public static void onShowAds(Boolean needToCheck)
    {
        if (_ads == null)
        {
            return;
        }
        BelteRex.LogController.logd("===== CREATE ADS CHARTBOOST ===== ");
        _ads.createNormalAds();
    }
    /// <summary>
    /// Returns true whenever the instance exists, even when createRewardAds shows nothing because
    /// the device is offline or no video is cached.
    /// </summary>
    public static bool onShowRewardAds()
    {
        if (_ads == null)
        {
            return false;
        }
        Log.d("===== CREATE REWARD ADS CHARTBOOST ===== ");
        _ads.createRewardAds();
        return true;
    }

    void openAds()
    {
        isAdsOpen = true;

        if (unclicableObj != null)
        {
            unclicableObj.SetActive(true);
        }
        if (congratsDialog != null)
        {
            congratsDialog.SetActive(false);
        }
        // Freezes time-scaled gameplay while the ad is up. closeAds sets timeScale back and
        // resumes the game only when passed true.
        Time.timeScale = 0;
    }
    /// <summary>
    /// Always resumes music and sets timeScale back to 1, even when no ad was open; closing a
    /// rewarded video that failed to load takes this path.
    /// </summary>
    void closeAds(Boolean resumeGame)
    {
        TORVOROSoundManager.sound().resumeMusic();
        isAdsOpen = false;
        Time.timeScale = 1;
        if (unclicableObj != null)
        {
            unclicableObj.SetActive(false);
        }
        if (congratsDialog != null)
        {
            congratsDialog.SetActive(false);
        }
        if (resumeGame)
        {
            GameController.@get().resumeGame();
        }
    }

    /// <summary>
    /// Unlike createNormalAds, this does not check the remove-ads purchase. When no video is
    /// cached, it only requests one and returns, so the caller must ask again later.
    /// </summary>
    void createRewardAds()
    {
        if (TORVOROConst.isInternetConnection == false)
        {
            return;
        }

        TORVOROAnalyticsUtils.onClickEvent("Show chartboost ads");

        if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.Default))
        {
            Log.d("We have an interstitial and showing it right now");
            // The ad is shown first, then music is paused and openAds freezes time.
            ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
            TORVOROSoundManager.sound().pauseMusic();
            openAds();
            btnClose.SetActive(true);
        }
        else
        {
            Log.d("Need to cache interstitial");
            ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
        }
    }

    /// <summary>
    /// The level value is only logged. Returns early when offline or when the remove-ads item has
    /// been bought.
    /// </summary>
    void createNormalAds()
    {
        int level = Game.GetSDKLevel();
        Log.d((("LEVEL: "+ level) + (" ===== CREATE ADS CHARTBOOST ===== " + (TORVOROConst.isInternetConnection+ (" " + Game.config().isFullVersionBought)))));
        if ((TORVOROConst.isInternetConnection == false) || (Game.@get().isFullVersionBought(TORVOROGame.IAP_REMOVE_ADS)))
        {
            return;
        }

        TORVOROAnalyticsUtils.onClickEvent("Show chartboost ads");

        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            Log.d("We have an interstitial and showing it right now");
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
            TORVOROSoundManager.sound().pauseMusic();
            openAds();
            btnClose.SetActive(true);
        }
        else
        {
            Log.d("Need to cache interstitial");
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }

    #region How_To_Implement_Delegates

    void didFailToLoadInterstitial(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
    {
        Log.d(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));

        // Only errors whose name contains ErrorCreatingView get doUnityPause(false, false); other
        // errors skip that call.
        if (error.ToString().Contains("ErrorCreatingView"))
        {
            ChartboostSDK.Chartboost.doUnityPause(false, false);
        }
        // Only an open ad is closed and the game resumed; a failed background cache leaves both.
        if (isAdsOpen)
        {
            closeAds(true);
        }
    }

    void didDismissInterstitial(ChartboostSDK.CBLocation location)
    {
        Log.d("didDismissInterstitial: " + location);
    }

    /// <summary>
    /// The one interstitial callback that closes the ad and resumes the game.
    /// </summary>
    void didCloseInterstitial(ChartboostSDK.CBLocation location)
    {
        Log.d("didCloseInterstitial: " + location);
        closeAds(true);
    }

    /// <summary>
    /// Closes the overlay but then pauses the game, so play does not continue after a click.
    /// </summary>
    void didClickInterstitial(ChartboostSDK.CBLocation location)
    {
        Log.d("didClickInterstitial: " + location);
        closeAds(false);
        GameController.@get().pauseGame();
    }

    void didCacheInterstitial(ChartboostSDK.CBLocation location)
    {
        Log.d("didCacheInterstitial: " + location);
    }

    /// <summary>
    /// Returning false here makes the SDK skip showing the interstitial.
    /// </summary>
    bool shouldDisplayInterstitial(ChartboostSDK.CBLocation location)
    {
        Log.d("shouldDisplayInterstitial @" + location + " : " + showInterstitial);
        return showInterstitial;
    }

    void didDisplayInterstitial(ChartboostSDK.CBLocation location)
    {
        Log.d("didDisplayInterstitial: " + location);
    }

    void didFailToLoadMoreApps(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
    {
        Log.d(string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location));

        // More-apps failures never touch isAdsOpen or time scale.
        if (error.ToString().Contains("ErrorCreatingView"))
        {
            ChartboostSDK.Chartboost.doUnityPause(false, false);
        }
    }

    void didDismissMoreApps(ChartboostSDK.CBLocation location)
    {
        Log.d(string.Format("didDismissMoreApps at location: {0}", location));
    }

    void didCloseMoreApps(ChartboostSDK.CBLocation location)
    {
        Log.d(string.Format("didCloseMoreApps at location: {0}", location));
    }

    void didClickMoreApps(ChartboostSDK.CBLocation location)
    {
        Log.d(string.Format("didClickMoreApps at location: {0}", location));
    }

    void didCacheMoreApps(ChartboostSDK.CBLocation location)
    {
        Log.d(string.Format("didCacheMoreApps at location: {0}", location));
    }

    bool shouldDisplayMoreApps(ChartboostSDK.CBLocation location)
    {
        Log.d(string.Format("shouldDisplayMoreApps at location: {0}: {1}", location, showMoreApps));
        return showMoreApps;
    }

    void didDisplayMoreApps(ChartboostSDK.CBLocation location)
    {
        Log.d("didDisplayMoreApps: " + location);
    }

    void didFailToRecordClick(ChartboostSDK.CBLocation location, ChartboostSDK.CBClickError error)
    {
        Log.d(string.Format("didFailToRecordClick: {0} at location: {1}", error, location));

        if (error.ToString().Contains("ErrorCreatingView"))
        {
            ChartboostSDK.Chartboost.doUnityPause(false, false);
        }
    }

    /// <summary>
    /// closeAds(false) runs unconditionally, so a failed background cache also resets timeScale to
    /// 1 and resumes music.
    /// </summary>
    void didFailToLoadRewardedVideo(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
    {
        Log.d(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));

        if (error.ToString().Contains("ErrorCreatingView"))
        {
            ChartboostSDK.Chartboost.doUnityPause(false, false);
        }
        closeAds(false);
    }

    void didDismissRewardedVideo(ChartboostSDK.CBLocation location)
    {
        Log.d("didDismissRewardedVideo: " + location);
    }

    /// <summary>
    /// When congratsDialog is null, nothing is closed here. When the dialog is active because a
    /// reward was granted, timeScale stays 0 until some later closeAds call, such as
    /// closeADSByUser.
    /// </summary>
    void didCloseRewardedVideo(ChartboostSDK.CBLocation location)
    {
        Log.d("didCloseRewardedVideo: " + location);
        if (congratsDialog != null)
        {
            if (congratsDialog.activeSelf == false)
            {
                closeAds(false);
            }
        }
        
    }

    void didClickRewardedVideo(ChartboostSDK.CBLocation location)
    {
        Log.d("didClickRewardedVideo: " + location);
        // The reward comes once, from didCompleteRewardedVideo; a click grants nothing.
    }

    void didCacheRewardedVideo(ChartboostSDK.CBLocation location)
    {
        Log.d("didCacheRewardedVideo: " + location);
    }

    bool shouldDisplayRewardedVideo(ChartboostSDK.CBLocation location)
    {
        Log.d("shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo);
        return showRewardedVideo;
    }

    /// <summary>
    /// The reward argument is only logged; the grant is always Config.DIAMOND_FOR_ADS and is saved
    /// at once. isAdsOpen stays true and time stays frozen while the dialog is shown.
    /// </summary>
    void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward)
    {
        Log.d(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
        Game.addDiamonds(Config.DIAMOND_FOR_ADS, false);
        Game.@get().saveConfig();
        if (unclicableObj != null)
        {
            unclicableObj.SetActive(false);
        }
        if (congratsDialog != null)
        {
            congratsDialog.SetActive(true);
        }
    }

    void didDisplayRewardedVideo(ChartboostSDK.CBLocation location)
    {
        Log.d("didDisplayRewardedVideo: " + location);
    }

    /// <summary>
    /// The in-play, click-confirmation and video-display callbacks below only log.
    /// </summary>
    void didCacheInPlay(ChartboostSDK.CBLocation location)
    {
        Log.d("didCacheInPlay called: " + location);
    }

    void didFailToLoadInPlay(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
    {
        Log.d(string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location));

        if (error.ToString().Contains("ErrorCreatingView"))
        {
            ChartboostSDK.Chartboost.doUnityPause(false, false);
        }
    }

    void didPauseClickForConfirmation()
    {
        Log.d("didPauseClickForConfirmation called");
    }

    void willDisplayVideo(ChartboostSDK.CBLocation location)
    {
        Log.d("willDisplayVideo: " + location);
    }
    #endregion
}
