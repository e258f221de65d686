using UnityEngine;

namespace Evmera.AdUnit
{
	/// <summary>
	/// Size configurator for Unity UI ad units.
	/// </summary>
	public class UISizeConfigurator : SizeConfigurator
	{
		public override void MaintainRatio(GameObject gameObject, ViewData viewData)
		{
		}

		protected override float GetXValue(ViewData viewData, float parentScale)
		{
			return 0f;
		}

		protected override float GetYValue(ViewData viewData, float parentScale)
		{
			return 0f;
		}

		protected override float GetZValue(ViewData viewData, Vector3 vector, float parentScale)
		{
			return 0f;
		}
		/// <summary>
		/// The small and large base sizes differ by 50 (250 versus 300).
		/// </summary>
		private const float BaseSmallSize = 250f;

		private const float BaseLargeSize = 300f;
	}
}
