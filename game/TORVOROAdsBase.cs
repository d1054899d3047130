/*
 * Base for one ad provider component that TORVOROAds drives through the virtual methods. By
 * default, availability just mirrors isAdsOpen, both show methods return false and the request
 * methods do nothing, so a provider that overrides nothing makes TORVOROAds fall through to its
 * close path. Awake clears and then sets up the subclass's delegates.
 */
using System.Security.Policy;
using UnityEngine;

public abstract class TORVOROAdsBase : MonoBehaviour
{
    // THIS CLASS SHOULD ONLY BE IMPLEMENTED THROUGH TorvoroAds SINGLETON
    protected TORVOROAdsBase() {}

    protected bool isLoaded;
    protected bool isLoadedRewardAds;
    /// <summary>
    /// The only state the default availability and visibility checks read.
    /// </summary>
    protected bool isAdsOpen;
		
		//----------------------------------------------
		// UNITY DELEGATE METHODS
		//----------------------------------------------
		void Awake () {
			// removeDelegates runs before setupDelegates each time Awake runs.
			removeDelegates ();
			setupDelegates ();
		}
		//----------------------------------------------
		// PRIVATE METHODS
		//----------------------------------------------
		protected void callRewardLoadedDelegate() {
			// TORVOROAds.ads() stays null until a TORVOROAds has run Awake.
			TORVOROAds.ads ().callUpadateRewardAdsAvability ();
		}
		
		//----------------------------------------------
		// VIRTUAL METHODS
		//----------------------------------------------
		public virtual bool isAdsVisibleOrOpen () {
			return isAdsOpen;
		}
		
		/// <summary>
		/// Default: ready only while isAdsOpen is set, so a subclass must override this to report
		/// real availability.
		/// </summary>
		public virtual bool isRewardAdsAvailable ()
		{
			return isAdsOpen;
		}
		
		public virtual bool isInterstitialAdsAvailable ()
		{
			return isAdsOpen;
		}
		
		/** Listeners are created in Awake method. **/
		protected virtual void setupDelegates () {}
		protected virtual void removeDelegates () {}
		
		public virtual void requestRewardAds () {}
		public virtual void requestInterstitialAds () {}

		/// <summary>
		/// false tells TORVOROAds this provider did not show anything; for interstitials it then
		/// tries the next provider.
		/// </summary>
		public virtual bool onShowInterstitialAds () {
			return false;
		}

		public virtual bool onShowRewardAds () {
			return false;
		}

		protected static void d (string logText) { TORVOROBaseAbstract.d (logText); }
		protected static void w (string logText) { TORVOROBaseAbstract.w (logText); }
		protected static void e (string logText) { TORVOROBaseAbstract.e (logText); }
}
