using System.Diagnostics;
using System.Runtime.CompilerServices;
using Evmera.Placeable;
using UnityEngine;

namespace Evmera.AdUnit.Renderer
{
	/// <summary>
	/// Renderer for ad units drawn with a MeshRenderer and a MeshFilter.
	/// </summary>
	public class MeshUnitRenderer : UnitRenderer
	{
		/// <summary>
		/// Get and set methods over the private meshRenderer field; the setter is private, so only
		/// this class assigns the field.
		/// </summary>
		[CompilerGenerated]
		internal MeshRenderer GetMeshRenderer()
		{
			return null;
		}

		[CompilerGenerated]
		private void SetMeshRenderer(MeshRenderer value)
		{
		}

		/// <summary>
		/// Get and set methods over the private meshFilter field, which also has a private setter.
		/// </summary>
		[CompilerGenerated]
		internal MeshFilter GetMeshFilter()
		{
			return null;
		}

		[CompilerGenerated]
		private void SetMeshFilter(MeshFilter value)
		{
		}

		internal override RenderType GetRenderType()
		{
			// This type always reports Mesh, whatever its state.
			return RenderType.Mesh;
		}

		internal override Material GetMaterial()
		{
			return null;
		}

		internal override void SetMaterial(Material material)
		{
		}

		internal override bool IsRenderReady()
		{
			return false;
		}

		internal override void Initialize(BaseUnit unit)
		{
		}

		internal override void SetRenderingActive(bool active)
		{
		}

		internal override bool IsRenderActive()
		{
			return false;
		}

		internal override void ResetRendering()
		{
		}

		/// <summary>
		/// Returns the unit's size as a 2D vector.
		/// </summary>
		internal override Vector2 GetUnitSize()
		{
			return default(Vector2);
		}
		/// <summary>
		/// Hidden from the debugger's variable view.
		/// </summary>
		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MeshRenderer meshRenderer;
		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MeshFilter meshFilter;
	}
}
