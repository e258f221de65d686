/*
 * Draws a unit through the MeshRenderer and MeshFilter taken from the unit's own GameObject in
 * Initialize, which has to run first because every other member reads those two. The material is
 * passed in and out as the renderer's shared material. The unit's size is read from the renderer's
 * world scale.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Evmera.AdUnit.Renderer
{
	public class MeshUnitRenderer : UnitRenderer
	{
		[CompilerGenerated]
		internal MeshRenderer GetMeshRenderer()
		{
			return meshRenderer;
		}

		[CompilerGenerated]
		private void SetMeshRenderer(MeshRenderer value)
		{
			meshRenderer = value;
		}

		[CompilerGenerated]
		internal MeshFilter GetMeshFilter()
		{
			return meshFilter;
		}

		[CompilerGenerated]
		private void SetMeshFilter(MeshFilter value)
		{
			meshFilter = value;
		}

		internal override RenderType GetRenderType()
		{
			return RenderType.Mesh;
		}

		internal override Material GetMaterial()
		{
			return GetMeshRenderer().sharedMaterial;
		}

		internal override void SetMaterial(Material material)
		{
			GetMeshRenderer().sharedMaterial = material;
		}

		/// <summary>
		/// Ready with a renderer and a filter holding an Evmera generated mesh.
		/// </summary>
		internal override bool IsRenderReady()
		{
			// The mesh counts as generated only by its vertex count, checked in
			// UnitConfigurationValidator.
			return GetMeshRenderer() != null && GetMeshFilter() != null && UnitConfigurationValidator.IsValidMesh(GetMeshFilter().sharedMesh);
		}

		internal override void Initialize(BaseUnit unit)
		{
			base.Initialize(unit);
			SetMeshRenderer(unit.GetComponent<MeshRenderer>());
			SetMeshFilter(unit.GetComponent<MeshFilter>());
		}

		internal override void SetRenderingActive(bool active)
		{
			GetMeshRenderer().enabled = active;
		}

		internal override bool IsRenderActive()
		{
			// SetRenderingActive toggles only the renderer, so an enabled renderer under an
			// inactive parent still reports false.
			return GetMeshRenderer().enabled && GetMeshRenderer().gameObject.activeInHierarchy;
		}

		internal override void ResetRendering()
		{
			GetMeshRenderer().sharedMaterial = null;
		}

		internal override Vector2 GetUnitSize()
		{
			// ShaderAdUnit uses only the ratio of X to Y, so Z is dropped; with a parent scaled 2
			// and a local scale of 1, the size is 2 by 2.
			Vector3 scale = GetMeshRenderer().transform.lossyScale;
			return new Vector2(scale.x, scale.y);
		}
		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MeshRenderer meshRenderer;
		[CompilerGenerated]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MeshFilter meshFilter;
	}
}
