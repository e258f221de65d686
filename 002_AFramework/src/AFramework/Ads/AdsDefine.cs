/*
 * Enumerations for ad formats, banner placement, ad load state and video end result.
 */
namespace AFramework.Ads
{
	public enum AdsType
	{
		Banner = 0,
		Interstitial,
		RewardedVideo,
		InterstitialRewardedVideo,
		OfferWall,
		/// <summary>
		/// NUM follows the last format, so its value equals the format count.
		/// </summary>
		NUM,
	}

	public enum BannerPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center
	}
	public enum AdsLoadState
	{
		Idle,
		Downloading,
		Loaded,
		Error
	}
	public enum AdsVideoEndError
	{
		UserCancel,
		None ,

	}
}
