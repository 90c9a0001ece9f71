/*
 * Native ad kinds; CustomTemplate, with value 0, is the only member.
 */
namespace GoogleMobileAds.Api
{
	// ネイティブ広告の種類
	public enum NativeAdType
	{
		CustomTemplate = 0,
	}
}
