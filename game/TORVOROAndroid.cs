/*
 * Two abstract links in a class chain: TORVOROAndroid extends TORVOROBaseAbstract, and RGSiOS
 * extends TORVOROAndroid. Each adds only a protected constructor.
 */
using UnityEngine;
using AndroidNative;
using SimpleJSON;
using GoogleMobileAds.Api;


using AnimationOrTween;

using UM;
using UM.AndroidNative;

public abstract class TORVOROAndroid : TORVOROBaseAbstract
{
	protected TORVOROAndroid ()
	{
	}
}

public abstract class RGSiOS : TORVOROAndroid
{
	protected RGSiOS() {

	}

}
