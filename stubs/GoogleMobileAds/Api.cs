// Stand-in for GoogleMobileAds.Api.AdRequest, AdFailedToLoadEventArgs and CustomNativeEventArgs
// (Google Mobile Ads SDK; not rebuilt): the types the game's ad-loader interface names.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
