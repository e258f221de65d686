using Evmera.Utilities;

namespace Evmera.Ads
{
	/// <summary>
	/// The web view's platform surface: it initializes as every platform class does; showing and
	/// hiding need nothing more of it.
	/// </summary>
	internal class WebViewSurface : EvmeraPlatformBase
	{
		protected override void OnInitialize()
		{
			base.OnInitialize();
		}

		protected override void OnShow()
		{
		}

		protected override void OnHide()
		{
		}
	}
}
