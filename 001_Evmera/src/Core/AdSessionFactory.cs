/*
 * Builds the ad session for a render type: TimedAd for sprites, UnifiedAd for UI, and a plain
 * WebViewAd otherwise.
 */
namespace Evmera.Core
{
	using Evmera.AdUnit;
	using Evmera.Utility;

	internal class AdSessionFactory : IFactory<WebViewAd, RenderType, AdSessionData>
	{
		public WebViewAd Create(RenderType renderType, AdSessionData sessionData)
		{
			switch (renderType)
			{
				case RenderType.Sprite:
					return new TimedAd(sessionData);
				case RenderType.UI:
					return new UnifiedAd(sessionData);
				default:
					return new WebViewAd(sessionData);
			}
		}
	}
}
