/*
 * Contract for a path that can rebuild itself, either fully or only in part.
 */
using UnityEngine;
#pragma warning disable 0618

public interface Ferr2D_IPath
{
	void Build( bool aFullRebuild );
}
