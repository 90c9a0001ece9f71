/*
 * Named screen positions for placing an ad, each with a fixed integer value.
 */
namespace GoogleMobileAds.Api
{
	// 広告の表示位置
	public enum AdPosition
	{
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
		Center = 6,
	}
}
