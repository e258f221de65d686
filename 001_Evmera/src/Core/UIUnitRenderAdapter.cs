using UnityEngine;

namespace Evmera.Core
{
	using Evmera.Ads;
	using Evmera.AdUnit.Renderer;

	/// <summary>
	/// UI-based counterpart of SpriteUnitRenderAdapter; it feeds UI renderer bounds, distance and
	/// layer into the shared visibility pass.
	/// </summary>
	internal sealed class UIUnitRenderAdapter : VisibilityPassBase<UIUnitRenderer, UnifiedAd>
	{
		/// <summary>
		/// The rects and ads arrays are taken as parallel, one rect per ad.
		/// </summary>
		protected override void Assign(Rect[] rects, UnifiedAd[] ads)
		{
		}

		protected override int GetLayerIndex(UIUnitRenderer unitHandler)
		{
			return 0;
		}

		protected override float GetDistance(UIUnitRenderer unitHandler)
		{
			return 0f;
		}

		protected override Rect GetBounds(UIUnitRenderer unitHandler)
		{
			return default(Rect);
		}
	}
}
