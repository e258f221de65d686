/*
 * Scales a sprite unit so its width and height match the view data's size, divided by the parent's
 * X scale; the Z scale is always one.
 */
using UnityEngine;

namespace Evmera.AdUnit
{
	public class SpriteSizeConfigurator : SizeConfigurator
	{
		public override void MaintainRatio(GameObject gameObject, ViewData viewData)
		{
			ApplyScale(gameObject, viewData);
		}

		protected override float GetXValue(ViewData viewData, float parentScale)
		{
			// A sprite made by SpriteShaderUnit is one unit wide, so this X scale is the width in
			// world units.
			return GetSize(viewData).x / parentScale;
		}

		protected override float GetYValue(ViewData viewData, float parentScale)
		{
			return GetSize(viewData).y / parentScale;
		}

		protected override float GetZValue(ViewData viewData, Vector3 scale, float parentScale)
		{
			return ONE;
		}
	}
}
