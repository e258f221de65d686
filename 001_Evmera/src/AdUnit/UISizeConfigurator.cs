/*
 * Sizes a UI unit through its RectTransform's sizeDelta in pixels instead of its scale. An object
 * without a RectTransform is left as it is.
 */
using UnityEngine;

namespace Evmera.AdUnit
{
	public class UISizeConfigurator : SizeConfigurator
	{
		/// <summary>
		/// Sizes the rect in pixels: the view data's size counts in base sizes (300 pixels across
		/// or 250 high).
		/// </summary>
		public override void MaintainRatio(GameObject gameObject, ViewData viewData)
		{
			var rectTransform = gameObject.transform as RectTransform;
			if (rectTransform == null)
			{
				return;
			}
			float parentScale = GetParentScale(gameObject);
			rectTransform.sizeDelta = new Vector2(GetXValue(viewData, parentScale), GetYValue(viewData, parentScale));
		}

		protected override float GetXValue(ViewData viewData, float parentScale)
		{
			return GetPixelSize(viewData).x / parentScale;
		}

		protected override float GetYValue(ViewData viewData, float parentScale)
		{
			return GetPixelSize(viewData).y / parentScale;
		}

		protected override float GetZValue(ViewData viewData, Vector3 scale, float parentScale)
		{
			return scale.z;
		}

		private static Vector2 GetPixelSize(ViewData viewData)
		{
			// Width match, Box ratio, size 1: GetSize gives (1, 1), times 300 gives (300, 300).
			// Height match, Landscape, size 1: (1.778, 1) times 250 gives about (444, 250). Each
			// is then divided by the parent's X scale.
			float baseSize = viewData.MatchWidthOrHeight == WidthHeight.Width ? BaseLargeSize : BaseSmallSize;
			return GetSize(viewData) * baseSize;
		}
		private const float BaseSmallSize = 250f;

		private const float BaseLargeSize = 300f;
	}
}
