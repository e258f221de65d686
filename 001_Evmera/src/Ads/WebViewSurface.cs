using Evmera.Utilities;

namespace Evmera.Ads
{
	/// <summary>
	/// Initialize, show and hide overrides all do nothing, so this surface never renders.
	/// </summary>
	internal class WebViewSurface : EvmeraPlatformBase
	{
		protected override void OnInitialize()
		{
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
		}
	}
}
