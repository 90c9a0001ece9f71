using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	// 広告ローダークライアント
	public interface IAdLoaderClient
	{
		// 読込失敗時
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		// カスタムネイティブ広告読込完了時
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		// 広告読込
		void LoadAd(AdRequest request);
	}
}
