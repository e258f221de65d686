using UnityEngine;
namespace Evmera.AdUnit
{
	/// <summary>
	/// Base for the mesh, sprite and UI size configurators, which keep ad surfaces at supported
	/// aspect ratios.
	/// </summary>
	public abstract class SizeConfigurator
	{
		/// <summary>
		/// Keeps the object's size to the view data's ratio with the configurator of its render
		/// type (made once per render type).
		/// </summary>
		public static void Configurate(GameObject gameObject, ViewData viewData, RenderType renderType)
		{
			if (instance == null || currentRenderType != renderType)
			{
				instance = renderType == RenderType.UI ? new UISizeConfigurator() : renderType == RenderType.Sprite ? (SizeConfigurator)new SpriteSizeConfigurator() : new MeshSizeConfigurator();
				currentRenderType = renderType;
			}
			instance.MaintainRatio(gameObject, viewData);
		}

		/// <summary>
		/// The ratio checks take whole pixel sizes.
		/// </summary>
		public static bool IsSizeSuitsAnyRatio(int width, int height)
		{
			foreach (UnitRatio ratio in System.Enum.GetValues(typeof(UnitRatio)))
			{
				if (IsSizeSuitsTargetRatio(width, height, ratio))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A size suits a ratio when its own ratio differs from it by no more than the tolerance
		/// factor either way.
		/// </summary>
		public static bool IsSizeSuitsTargetRatio(int width, int height, UnitRatio ratio)
		{
			if (width <= 0 || height <= 0)
			{
				return false;
			}
			float factor = (float)width / height / GetRatioValue(ratio);
			return factor <= SizeTolerance && factor >= ONE / SizeTolerance;
		}

		public abstract void MaintainRatio(GameObject gameObject, ViewData viewData);

		/// <summary>
		/// Width over height: 1:1, 9:16, 16:9 and 32:9.
		/// </summary>
		protected static float GetRatioValue(UnitRatio ratio)
		{
			switch (ratio)
			{
				case UnitRatio.Box:
					return ONE;
				case UnitRatio.Portrait:
					return ONE / WideRatio;
				case UnitRatio.Landscape:
					return WideRatio;
				case UnitRatio.WideLandscape:
					return WideRatio / HalfValue;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(ratio), string.Format(UnknownRatioMessage, ratio));
			}
		}

		/// <summary>
		/// Width and height of the view data: its size on the matched side, the ratio on the other.
		/// </summary>
		protected static Vector2 GetSize(ViewData viewData)
		{
			float ratio = GetRatioValue(viewData.Ratio);
			return viewData.MatchWidthOrHeight == WidthHeight.Width ? new Vector2(viewData.Size, viewData.Size / ratio) : new Vector2(viewData.Size * ratio, viewData.Size);
		}

		/// <summary>
		/// The scale that gives a generated mesh (BaseMeshSize across) the given size.
		/// </summary>
		protected static float GetMeshScale(float size)
		{
			return size / BaseMeshSize;
		}

		protected static float GetParentScale(GameObject gameObject)
		{
			Transform parent = gameObject.transform.parent;
			return parent != null && parent.lossyScale.x != ZERO ? parent.lossyScale.x : ONE;
		}

		/// <summary>
		/// Scales the object to the configurator's X, Y and Z values.
		/// </summary>
		protected void ApplyScale(GameObject gameObject, ViewData viewData)
		{
			float parentScale = GetParentScale(gameObject);
			Vector3 scale = gameObject.transform.localScale;
			gameObject.transform.localScale = new Vector3(GetXValue(viewData, parentScale), GetYValue(viewData, parentScale), GetZValue(viewData, scale, parentScale));
		}

		protected abstract float GetXValue(ViewData viewData, float parentScale);

		protected abstract float GetYValue(ViewData viewData, float parentScale);

		protected abstract float GetZValue(ViewData viewData, Vector3 scale, float parentScale);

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
