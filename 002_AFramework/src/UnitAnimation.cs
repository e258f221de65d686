using System.Collections;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The animations of a fighting unit (the player, a boss): its combat idle and the red flash of a
/// hit.
/// </summary>
public class UnitAnimation : MonoBehaviour
{
	[SerializeField]
	private SkeletonAnimation skeletonAnimation;

	[SerializeField]
	[SpineAnimation]
	private string anim_CombatIdle;

	public void DoCombatIdle()
	{
		this.skeletonAnimation.state.SetAnimation(0, this.anim_CombatIdle, true);
	}

	// Red for a tenth of a second.
	public IEnumerator ActiveColorDame()
	{
		this.skeletonAnimation.skeleton.G = 0f;
		this.skeletonAnimation.skeleton.B = 0f;
		yield return new WaitForSeconds(0.1f);
		this.ReSetColorDame();
	}

	public void ReSetColorDame()
	{
		this.skeletonAnimation.skeleton.G = 1f;
		this.skeletonAnimation.skeleton.B = 1f;
	}
}
