/*
 * Keeps the rewarded-video button usable only while there is an internet connection and Chartboost
 * reports a rewarded video at the default location. Otherwise it disables the button, and when
 * online it also asks Chartboost to cache a video.
 */
using UnityEngine;
using ChartboostSDK;

public class AdsButtonCheckerScript : CustomTimeRefreshScript 
{
    UIButton btnInside;
    


	// Use this for initialization
	void Awake ()
    {
        btnInside = GetComponent<UIButton>();

        updateNumberPerSecond = 2f;
    }


    public override void customUpdate()
    {
        // If the object has no UIButton, Awake leaves this null and every refresh returns here.
        if (btnInside == null) return;

        if (TORVOROConst.isInternetConnection)
        {
            if (Chartboost.hasRewardedVideo(CBLocation.Default))
            {
                btnInside.SetState(UIButtonColor.State.Normal, true);

                btnInside.enabled = true;
            } else
            {
                //descarcam video.
                Chartboost.cacheRewardedVideo(CBLocation.Default);

                // The button stays disabled until a later refresh finds the cached video ready.
                btnInside.SetState(UIButtonColor.State.Disabled, true);
                btnInside.enabled = false;
            }
        } else
        {
            //daca nu e network
            btnInside.SetState(UIButtonColor.State.Disabled, true);
            btnInside.enabled = false;
        }
    }
}
