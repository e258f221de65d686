using UnityEngine;

namespace Evmera.AdUnit
{
	/// <summary>
	/// Size configurator for 3D mesh ad units.
	/// </summary>
	public class MeshSizeConfigurator : SizeConfigurator
	{
		public override void MaintainRatio(GameObject gameObject, ViewData viewData)
		{
			ApplyScale(gameObject, viewData);
		}

		protected override float GetXValue(ViewData viewData, float parentScale)
		{
			return GetMeshScale(GetSize(viewData).x) / parentScale;
		}

		protected override float GetYValue(ViewData viewData, float parentScale)
		{
			return GetMeshScale(GetSize(viewData).y) / parentScale;
		}

		/// <summary>
		/// Unlike the X and Y values, the Z value also takes the current scale.
		/// </summary>
		protected override float GetZValue(ViewData viewData, Vector3 scale, float parentScale)
		{
			return scale.z;
		}
	}
}
