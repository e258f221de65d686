/*
 * Holds per-point scale, direction override and cut overrides, and blends two such points through
 * ILerpable.
 */
using System;
using System.Collections.Generic;
using Ferr;
using UnityEngine;

[Serializable]
public struct Ferr2D_PointData : ILerpable<Ferr2D_PointData>
{
	public Ferr2D_PointData(float aScale = 1f, int aDirectionOverride = 100)
	{
		this.directionOverride = aDirectionOverride;
		this.cutOverrides = new List<int>();
		this.scale = aScale;
	}

	private float EaseInOut(float aTime)
	{
		return (aTime >= 0.5f) ? (Mathf.Pow(1f - aTime, 2f) / -2f + 1f) : (Mathf.Pow(aTime, 2f) / 2f);
	}

	public Ferr2D_PointData Lerp(Ferr2D_PointData aWith, float aLerp)
	{
		Ferr2D_PointData result = default(Ferr2D_PointData);
		// A direction override survives only when both points share it and it is not -1; for
		// example, 2 with 2 stays 2, while 2 with 3 becomes -1.
		if (this.directionOverride != -1 && this.directionOverride == aWith.directionOverride)
		{
			result.directionOverride = this.directionOverride;
		}
		else
		{
			result.directionOverride = -1;
		}
		result.scale = Mathf.Lerp(this.scale, aWith.scale, aLerp);
		// The cut list is taken by reference from this point, not blended.
		result.cutOverrides = this.cutOverrides;
		return result;
	}

	public int directionOverride;

	public List<int> cutOverrides;

	public float scale;
}
