// Stand-in for the Google Mobile Ads plugin: only the three types that
// src/GoogleMobileAds/Common/IAdLoaderClient.cs names, empty. No ad service is rebuilt, and
// nothing in src/ loads an ad.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
