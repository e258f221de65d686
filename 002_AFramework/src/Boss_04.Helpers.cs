using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Boss 4's other part: the points and parts its moves use, the facts they read (facing, walls,
/// the player's side and distance), the walk after an attack, the charge's end and the axes' fall.
/// IsFlipX is true while the boss faces right.
/// </summary>
public partial class Boss_04
{
	// The six points of Attack1's ground strikes.
	[SerializeField]
	private Transform[] posAttack1;

	[SerializeField]
	private BoxCollider2D boss01;

	[SerializeField]
	private UnitAnimation unitAnimation;

	[SerializeField]
	private SpriteRenderer rendererDame;

	[SerializeField]
	private Color defaultColor = Color.white;

	// A hit that stuns; no hit of the game is marked so.
	private bool bigTakeDame;

	private bool checkStatePatro;

	private bool check_PlayerTarget;

	private int numberAttack;

	private bool IsFlipX;

	private bool IsTouchWall;

	private Vector2 vectorRaycastTarget;

	private string tweenerId
	{
		get
		{
			return "Boss_04" + base.GetInstanceID();
		}
	}

	/// <summary>
	/// Walks toward the player and strikes a second later.
	/// </summary>
	private void CheckWalk()
	{
		if (base.isDie || !this.CheckCurrentState(BossBase.BossState.COMBAT))
		{
			return;
		}
		this.moveAttackRun = false;
		this.FlipXScaleX(this.GetVectorDirection(), false, false, true);
		this.skeletonAnimation.AnimationState.SetAnimation(0, this.anim_Run, true);
		this.checkWalk = true;
		base.CancelInvoke("PlayAnimAttack1");
		base.Invoke("PlayAnimAttack1", 1f);
	}

	// The charge's end: at the arena's edge the boss runs into the wall and is stunned.
	private void OnCompletedAnimAttack2_2()
	{
		if (this.posXTarget <= this.posXAttack2_Min || this.posXTarget >= this.posXAttack2_Max)
		{
			this.PlayAnimStun();
			return;
		}
		this.CheckWalk();
	}

	// Right or left toward the player.
	private Vector2 GetVectorDirection()
	{
		return (this.PlayerController.transform.position.x > base.transform.position.x) ? Vector2.right : Vector2.left;
	}

	private float distanceToPlayer()
	{
		return Vector2.Distance(base.transform.position, this.PlayerController.transform.position);
	}

	/// <summary>
	/// Faces the direction's side: scale x -1 to face right (the art faces left), and a half turn
	/// about y when rotate.
	/// </summary>
	private void FlipXScaleX(Vector2 direction, bool flipWall, bool rotate, bool scale)
	{
		this.IsFlipX = direction.x > 0f;
		if (scale)
		{
			float x = Mathf.Abs(base.transform.localScale.x);
			base.transform.localScale = new Vector3(this.IsFlipX ? -x : x, base.transform.localScale.y, base.transform.localScale.z);
		}
		if (rotate)
		{
			base.transform.eulerAngles = new Vector3(0f, this.IsFlipX ? 180f : 0f, 0f);
		}
	}

	// Whether a wall is just ahead.
	private void CheckWall()
	{
		this.IsTouchWall = base.CheckFlipXWall(this.IsFlipX ? Vector2.right : Vector2.left);
	}

	/// <summary>
	/// Casts toward the player's side, straight and then 6 degrees more up and down each time, up
	/// to 30; the step that meets the mask (signed, up positive) or 0.
	/// </summary>
	private int GetStraightDirectionCast(int layerMask, float distance)
	{
		this.vectorRaycastTarget = this.GetVectorDirection();
		for (int i = 0; i <= 5; i++)
		{
			for (int sign = 1; sign >= -1; sign -= 2)
			{
				Vector2 direction = Quaternion.Euler(0f, 0f, 6f * i * sign * this.vectorRaycastTarget.x) * this.vectorRaycastTarget;
				if (Physics2D.Raycast(base.transform.position, direction, distance, layerMask).collider != null)
				{
					return i * sign;
				}
			}
		}
		return 0;
	}

	private void ChangeColorFeedBackDame()
	{
		this.rendererDame.color = Color.red;
	}

	private void TweenerKill()
	{
		DOTween.Kill(this.tweenerId);
	}

	/// <summary>
	/// An axe falls 1.3 units after its pulse and the camera shakes as it lands.
	/// </summary>
	private IEnumerator AxeDown(int index, GameObject axe)
	{
		float y = axe.transform.position.y - 1.3f;
		yield return new WaitForSeconds(0.2f);
		axe.transform.DOMoveY(y, 0.2f).SetId(this.tweenerId);
		yield return new WaitForSeconds(0.2f);
		this.shake.Shake();
	}
}
