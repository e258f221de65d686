/*
 * Static checks on unit settings: a size passes at MINIMUM_SCALE or more. A mesh passes by vertex
 * count alone.
 */
using UnityEngine;

namespace Evmera.AdUnit
{
	public static class UnitConfigurationValidator
	{
		public static bool IsSizeValid(float size)
		{
			return size >= MINIMUM_SCALE;
		}
		public static bool IsValidMesh(Mesh mesh)
		{
			if (mesh == null)
			{
				return false;
			}
			int count = mesh.vertexCount;
			// Any mesh with 50, 242 or 25 vertices passes, whatever its shape.
			return count == BASE_UNIT_VERTEX_COUNT || count == BEND_UNIT_VERTEX_COUNT || count == ONE_SIDED_UNIT_VERTEX_COUNT;
		}

				 public const float MINIMUM_SCALE = 0.0001f;

		 public const int BASE_UNIT_VERTEX_COUNT = 50;

		 public const int BEND_UNIT_VERTEX_COUNT = 242;

		 public const int ONE_SIDED_UNIT_VERTEX_COUNT = 25;

		internal const string MeshRequiredMessage = "Evmera generated mesh is required";

		internal const string InvalidSizeMessage = "Size setting is invalid";
	}
}
