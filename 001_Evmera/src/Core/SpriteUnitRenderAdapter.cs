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
			for (int i = 0; i < ads.Length; i++)
			{
				ads[i].ScreenRect = rects[i];
			}
		}

		/// <summary>
		/// Distance from the main camera.
		/// </summary>
		protected override float GetDistance(SpriteUnitRenderer renderer)
		{
			return LazyLoad.CameraPositionHolder.GetDistanceToCamera(renderer.SpriteRenderer.transform.position);
		}

		/// <summary>
		/// The sprite's world box (its scale around its position) on screen.
		/// </summary>
		protected override Rect GetBounds(SpriteUnitRenderer renderer)
		{
			Transform transform = renderer.SpriteRenderer.transform;
			return GetScreenRect(Camera.main, transform.position, transform.lossyScale);
		}

		/// <summary>
		/// The sprite's sorting order: higher draws in front.
		/// </summary>
		protected override int GetLayerIndex(SpriteUnitRenderer renderer)
		{
			return renderer.SpriteRenderer.sortingOrder;
		}
	}
}
