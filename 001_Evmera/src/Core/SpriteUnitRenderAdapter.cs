using UnityEngine;

namespace Evmera.Core
{
	using Evmera.Ads;
	using Evmera.AdUnit.Renderer;

	/// <summary>
	/// Sprite-based counterpart of UIUnitRenderAdapter; it supplies bounds, distance and layer for
	/// each sprite renderer to the shared visibility pass.
	/// </summary>
	internal sealed class SpriteUnitRenderAdapter : VisibilityPassBase<SpriteUnitRenderer, TimedAd>
	{
		/// <summary>
		/// The rects and ads arrays are taken as parallel, pairing index i with index i.
		/// </summary>
		protected override void Assign(Rect[] rects, TimedAd[] ads)
		{
		}

		protected override float GetDistance(SpriteUnitRenderer unitHandler)
		{
			return 0f;
		}

		protected override Rect GetBounds(SpriteUnitRenderer unitHandler)
		{
			return default(Rect);
		}

		protected override int GetLayerIndex(SpriteUnitRenderer unitHandler)
		{
			return 0;
		}
	}
}
