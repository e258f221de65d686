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
			for (int i = 0; i < ads.Length; i++)
			{
				ads[i].ScreenRect = rects[i];
			}
		}

		/// <summary>
		/// The sibling index: a later sibling draws in front.
		/// </summary>
		protected override int GetLayerIndex(UIUnitRenderer renderer)
		{
			return renderer.Image.transform.GetSiblingIndex();
		}

		/// <summary>
		/// UI draws over the scene, at no distance.
		/// </summary>
		protected override float GetDistance(UIUnitRenderer renderer)
		{
			return 0f;
		}

		/// <summary>
		/// The rect around its position, in screen pixels (an overlay canvas).
		/// </summary>
		protected override Rect GetBounds(UIUnitRenderer renderer)
		{
			RectTransform rectTransform = renderer.Image.rectTransform;
			Vector3 position = rectTransform.position;
			Vector2 size = new Vector2(rectTransform.sizeDelta.x * rectTransform.lossyScale.x, rectTransform.sizeDelta.y * rectTransform.lossyScale.y);
			return new Rect(position.x - size.x / 2f, position.y - size.y / 2f, size.x, size.y);
		}
	}
}
