/*
 * An empty MonoBehaviour component, with no fields or methods of its own.
 */
using UnityEngine;

using UnityHelpshift;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using GoogleMobileAds;

using com.adjust.sdk;

public class TORVOROAdmobUtils : MonoBehaviour {

}
