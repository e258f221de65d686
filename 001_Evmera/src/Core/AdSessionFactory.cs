namespace Evmera.Core
{
	using Evmera.AdUnit;
	using Evmera.Utility;

	/// <summary>
	/// Builds a web-view ad from a render type and the session data.
	/// </summary>
	internal class AdSessionFactory : IFactory<WebViewAd, RenderType, AdSessionData>
	{
		public WebViewAd Create(RenderType renderType, AdSessionData adSessionDataDescription)
		{
			switch (renderType)
			{
				case RenderType.Sprite:
					return new TimedAd(adSessionDataDescription);
				case RenderType.UI:
					return new UnifiedAd(adSessionDataDescription);
				default:
					return new WebViewAd(adSessionDataDescription);
			}
		}
	}
}
