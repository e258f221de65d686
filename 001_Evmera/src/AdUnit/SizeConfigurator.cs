using UnityEngine;
namespace Evmera.AdUnit
{
	/// <summary>
	/// Base for the mesh, sprite and UI size configurators, which keep ad surfaces at supported
	/// aspect ratios.
	/// </summary>
	public abstract class SizeConfigurator
	{
		public static void Configurate(GameObject gameObject, ViewData viewData, RenderType renderType)
		{
		}

		/// <summary>
		/// The ratio checks take whole pixel sizes.
		/// </summary>
		public static bool IsSizeSuitsAnyRatio(int width, int height)
		{
			return false;
		}

		public static bool IsSizeSuitsTargetRatio(int width, int height, UnitRatio ratio)
		{
			return false;
		}

		public abstract void MaintainRatio(GameObject gameObject, ViewData viewData);

		protected static float GetRatioValue(UnitRatio ratio)
		{
			return 0f;
		}

		protected abstract float GetXValue(ViewData viewData, float parentScale);

		protected abstract float GetYValue(ViewData viewData, float parentScale);

		protected abstract float GetZValue(ViewData viewData, Vector3 vector, float parentScale);

		/// <summary>
		/// 16:9 expressed as a float: 16 / 9 = 1.7777778.
		/// </summary>
		private const float WideRatio = 1.7777778f;

		private const float HalfValue = 0.5f;

		/// <summary>
		/// Format string; {0} takes the ratio value that was not recognised.
		/// </summary>
		private const string UnknownRatioMessage = "Unknown Unit Ratio value: {0}";

		/// <summary>
		/// One shared configurator instance and render type for the whole class, not one per
		/// object.
		/// </summary>
		private static SizeConfigurator instance;

		private static RenderType currentRenderType;

		private const float BaseMeshSize = 3.88f;

		private const float SizeTolerance = 1.2f;

		protected const float ZERO = 0f;

		/// <summary>
		/// Named constants for 0 and 1, available to the subclasses.
		/// </summary>
		protected const float ONE = 1f;
	}
}
