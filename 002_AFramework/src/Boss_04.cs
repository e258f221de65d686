/*
 * Runs a Spine-animated boss fight. A scream opens combat; after it, a close strike, a long
 * charge, a finisher after repeated close strikes and a walk toward the player lead into each
 * other through animation Complete callbacks, Invoke calls and random rolls. Spine events fired
 * partway through animations play sounds and spawn pooled effect objects. FixedUpdate does all
 * movement, steering the rigidbody with SmoothDamp while moveAttackRun (charge) or checkWalk
 * (walk) is set, so the attack methods mostly flip those flags. The Complete callbacks that lead
 * to the next attack go on only while the boss is still in COMBAT, so a stun or defeat breaks the
 * chain.
 */
using System;
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public partial class Boss_04 : BossBase
{
	/// <summary>
	/// Spawn point of the Attack3 effect object.
	/// </summary>
	[Header("--- OTHER TRANSFORM ---")]
	[SerializeField]
	private Transform posAttack3;

	/// <summary>
	/// Spawn point of the first of the two axes made by SpawAxe.
	/// </summary>
	[SerializeField]
	private Transform posAttackAxe1;

	/// <summary>
	/// Spawn point of the second axe.
	/// </summary>
	[SerializeField]
	private Transform posAttackAxe2;

	/// <summary>
	/// Upper bound for the charge's target x when charging right.
	/// </summary>
	[SerializeField]
	private float posXAttack2_Max;

	/// <summary>
	/// Lower bound for the charge's target x when charging left.
	/// </summary>
	[SerializeField]
	private float posXAttack2_Min;

	/// <summary>
	/// Animation names below are chosen in the inspector and played on track 0.
	/// </summary>
	[SpineAnimation("", "", true, false)]
	[Header("--- ANIMATION SPINE ---")]
	[SerializeField]
	private string anim_Attack1;

	[SpineAnimation("", "", true, false)]
	[SerializeField]
	private string anim_Attack2;

	[SpineAnimation("", "", true, false)]
	[SerializeField]
	private string anim_Attack3;

	[SerializeField]
	[SpineAnimation("", "", true, false)]
	private string anim_Idle;

	[SpineAnimation("", "", true, false)]
	[SerializeField]
	private string anim_Run;

	[SpineAnimation("", "", true, false)]
	[SerializeField]
	private string anim_Stun;

	[SpineAnimation("", "", true, false)]
	[SerializeField]
	private string anim_StunLoop;

	[SpineAnimation("", "", true, false)]
	[SerializeField]
	private string anim_StunHit;

	[SpineAnimation("", "", true, false)]
	[SerializeField]
	private string anim_Scream;

	private bool takeDameByPlayer;

	[Header("--- CHECH GROUND ---")]
	[SerializeField]
	private float maxSpeed;

	[SerializeField]
	private float forceToApply;

	/// <summary>
	/// Its child BoxCollider2Ds serve as raycast origins in CheckAttackGround.
	/// </summary>
	[SerializeField]
	private GameObject triggerAttackGround;

	[SerializeField]
	private ProCamera2DShake shake;

	/// <summary>
	/// SmoothDamp time for charge and walk; it is copied into currentMovementSmoothing after each
	/// applied step, so the first step uses the earlier value (0 at start).
	/// </summary>
	[Range(0f, 0.3f)]
	[SerializeField]
	[Header("--- MOVE WALK ---")]
	private float m_MovementSmoothing;

	[Header("--- FORCE BOOM ---")]
	public float forceBoom;

	[SerializeField]
	private GameObject noti1;

	[SerializeField]
	private GameObject noti2;

	[SerializeField]
	private GameObject noti3;

	/// <summary>
	/// Child named Attack2Wind, found once in Start; its BossAttack hit is closed on eventAttack2
	/// and the whole object is hidden on stun.
	/// </summary>
	private GameObject Attack2_Wind;

	private int numberAxe;

	/// <summary>
	/// True while charging; FixedUpdate clears it when posXTarget is reached.
	/// </summary>
	private bool moveAttackRun;

	/// <summary>
	/// Enables the walk block in FixedUpdate; PlayWalkToPlayer sets it, the close strike and the
	/// charge clear it.
	/// </summary>
	private bool checkWalk;

	private Vector2 vectorAttack2;

	/// <summary>
	/// SmoothDamp's running state, shared by the charge and the walk.
	/// </summary>
	private Vector3 velocity;

	private float currentMovementSmoothing;

	private bool checkStun;

	private bool checkRunToTarget;

	/// <summary>
	/// Walk and charge speed factor: x speed is speedMax * 10 * fixedDeltaTime, e.g. 10 * 10 * 0.02
	/// = 2 with a 0.02 s step.
	/// </summary>
	public float speedMax;

	/// <summary>
	/// x where the current charge ends, set in PlayAnimAttack2.
	/// </summary>
	private float posXTarget;

	/// <summary>
	/// After the base handling, the scream plays; its completion starts combat.
	/// </summary>
	public override void SetTriggerPlayerTarget()
	{
		base.SetTriggerPlayerTarget();
		this.PlayAnimScream();
	}

	private void Start()
	{
		base.StartData();
		// transform.Find without a path finds only a direct child; if it is missing, .gameObject
		// throws.
		this.Attack2_Wind = base.transform.Find("Attack2Wind").gameObject;
		this.skeletonAnimation.state.Event += this.HandleAnimationStateEvent;
	}

	/// <summary>
	/// Dispatches Spine events by name. Cases that break (eventGround_3, eventBoom,
	/// spawAudioAxe1/2) fall to the shared tail, which plays the woosh sound and spawns axes; every
	/// other case returns. So eventGround_3 plays the mad voice and also throws axes.
	/// </summary>
	private void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
	{
		switch (e.Data.Name)
		{
		case "eventGetAway":
			// The boss passes through as a trigger and moves to the Unit layer; StopBoxCollider
			// runs from the base class.
			this.boxCollider2D.isTrigger = true;
			base.StartCoroutine(base.StopBoxCollider());
			this.gameObject.layer = LayerMask.NameToLayer("Unit");
			GameController.GetInstance().CheckQuestAction(3);
			return;
		case "EndScream":
			this.boxCollider2D.isTrigger = false;
			return;
		case "eventAttack1":
			RuntimeManager.Play(base.TypeBoss.ToString(), "SFX_Boss_Attack");
			this.shake.Shake();
			// Six effects, one per posAttack1 entry 0..5, so posAttack1 needs at least six items.
			// Turning each off then on reruns its OnEnable, so a reused pooled object restarts.
			for (int i = 1; i <= 6; i++)
			{
				GameObject perform = GameController.GetInstance().poolManager.GetPerform(PoolManager.TypeOfPerform.bossAttack1);
				UnityEngine.Object.Destroy(perform, 3f);
				perform.transform.position = this.posAttack1[i - 1].transform.position;
				perform.SetActive(false);
				perform.SetActive(true);
			}
			return;
		case "eventAttack2":
			RuntimeManager.Play(base.TypeBoss.ToString(), "SFX_Boss_Attack2");
			// Takes the first matching component among active children; the Unity null check skips
			// the close when none is found.
			BossAttack windHit = this.Attack2_Wind.GetComponentInChildren<BossAttack>();
			if (windHit)
			{
				windHit.CloseHitBoss();
			}
			return;
		case "eventGround_3":
			RuntimeManager.Play(base.TypeBoss.ToString(), "Fantasy_Voice_Mad");
			break;
		case "eventBoom":
			RuntimeManager.Play(base.TypeBoss.ToString(), "SFX_Boss_Attack3");
			break;
		case "Scream":
			RuntimeManager.Play(base.TypeBoss.ToString(), "SFX_Boss_Eff_Down");
			return;
		case "spawAudioAxe1":
		case "spawAudioAxe2":
			break;
		default:
			return;
		}
		RuntimeManager.Play(base.TypeBoss.ToString(), "SFX_Boss_Attack2_Woosh");
		// Scheduled through Invoke rather than called directly, so DefeatBoss's CancelInvoke can
		// also drop it.
		base.Invoke("SpawAxe", 0f);
	}

	/// <summary>
	/// Each call spawns two axes, one per spawn point. Each gets a short vertical squash from 0.8
	/// up to 1.2 and back, tagged with tweenerId, and then AxeDown runs with the axe's index (1 or
	/// 2).
	/// </summary>
	private void SpawAxe()
	{
		this.numberAxe++;
		for (int i = 1; i <= 2; i++)
		{
			Vector3 axePosition = Vector3.zero;
			GameObject perform = GameController.GetInstance().poolManager.GetPerform(PoolManager.TypeOfPerform.bossAttack2);
			UnityEngine.Object.Destroy(perform, 4f);
			if (i == 1)
			{
				axePosition = this.posAttackAxe1.position;
			}
			else
			{
				axePosition = this.posAttackAxe2.position;
			}
			perform.transform.position = axePosition;
			perform.SetActive(false);
			perform.SetActive(true);
			perform.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
			perform.transform.DOScaleY(1.2f, 0.1f).SetId(this.tweenerId);
			perform.transform.DOScaleY(0.8f, 0.1f).SetId(this.tweenerId).SetDelay(0.1f);
			Vector3 loweredPosition = axePosition;
			loweredPosition.y -= 1.3f;
			DOTween.To(() => axePosition, delegate(Vector3 x)
			{
				axePosition = x;
			}, loweredPosition, 0.2f).SetId(this.tweenerId).SetDelay(0.2f);
			base.StartCoroutine(this.AxeDown(i, perform));
		}
	}

	/// <summary>
	/// Ignored when dead, stunned or out of COMBAT. After the base applies damage, a big hit or
	/// death switches to STUNT and stops the body; otherwise _value[2] must hold a boxed Vector2,
	/// used as a knock-back offset.
	/// </summary>
	public override void TakeDameByPlayer(object[] _value)
	{
		if (base.isDie || base.IsStunt || !this.CheckCurrentState(BossBase.BossState.COMBAT))
		{
			return;
		}
		base.TakeDameByPlayer(_value);
		if (this.bigTakeDame || base.isDie)
		{
			base.ChangeStateBoss(BossBase.BossState.STUNT);
			base.rb2.velocity = Vector3.zero;
			RuntimeManager.PlayOneShot(this.bossDatas.BossSound_Stun, default(Vector3));
			return;
		}
		Vector2 push = (Vector2)_value[2];
		RuntimeManager.PlayOneShot(this.bossDatas.BossSound_TakeDame, default(Vector3));
		if (push != Vector2.zero)
		{
			// The boss slides by push over 0.1 s, flashing the damage colour at the start and
			// restoring defaultColor at the end; a zero push only plays the sound.
			DOTween.Sequence().OnStart(delegate()
			{
				this.ChangeColorFeedBackDame();
			}).Append(base.transform.DOMove((Vector2)base.transform.position + push, 0.1f, false).SetEase(Ease.OutCirc)).OnComplete(delegate()
			{
				this.rendererDame.color = this.defaultColor;
			});
			return;
		}
	}

	public override void DefeatBoss()
	{
		base.DefeatBoss();
		// A strike or walk still waiting does not start after the defeat.
		base.CancelInvoke();
		base.ChangeStateBoss(BossBase.BossState.COMBAT);
		// Clears attachments by slot name; FindSlot yields null for an unknown slot and the
		// assignment then throws.
		this.skeletonAnimation.skeleton.FindSlot("cape_right_2").Attachment = null;
		this.skeletonAnimation.skeleton.FindSlot("bone15").Attachment = null;
		this.skeletonAnimation.skeleton.FindSlot("bone14").Attachment = null;
		this.skeletonAnimation.skeleton.FindSlot("mask").Attachment = null;
		this.skeletonAnimation.skeleton.FindSlot("PANTS_2").Attachment = null;
		this.skeletonAnimation.skeleton.FindSlot("PANTS").Attachment = null;
		this.skeletonAnimation.skeleton.FindSlot("EFF_HEAD").Attachment = null;
	}

	private void PlayAnimScream()
	{
		RuntimeManager.Play("Boss_04_Event", "SFX_Boss_Voice_Alert");
		RuntimeManager.Play(base.TypeBoss.ToString(), "SFX_Boss_Stun");
		// Plays once; the handler is added to this call's track entry only.
		this.skeletonAnimation.AnimationState.SetAnimation(0, this.anim_Scream, false).Complete += delegate(TrackEntry entry)
		{
			this.CompletedScream();
		};
	}

	private void CompletedScream()
	{
		this.checkStatePatro = true;
		this.boxCollider2D.isTrigger = false;
		// Stops every coroutine on this component, then restarts StopBoxCollider alone.
		base.StopAllCoroutines();
		this.StartCoroutine(base.StopBoxCollider());
		base.SetStateAction(BossAction.COMBAT);
		base.ChangeStateBoss(BossBase.BossState.COMBAT);
		// Returns the player to its normal layer and to idle so the fight can begin.
		base.PlayerController.gameObject.layer = LayerMask.NameToLayer("Player");
		this.PlayerController.state = TypeState.IDLE;
		this.PlayerController.GetUnitAnimation().DoCombatIdle();
		// The fight starts half a second after the scream.
		base.Invoke("CheckWalk", 0.5f);
	}

	private void PlayAnimAttack1()
	{
		RuntimeManager.Play("Boss_04_Event", "SFX_Boss_Voice_Attack_2");
		this.boxCollider2D.isTrigger = true;
		base.StopCoroutine(base.StopBoxCollider());
		this.StartCoroutine(base.StopBoxCollider());
		base.rb2.velocity = Vector3.zero;
		this.checkWalk = false;
		// The callback continues only in COMBAT, so a stun during the strike ends the chain here.
		this.skeletonAnimation.AnimationState.SetAnimation(0, this.anim_Attack1, false).Complete += delegate(TrackEntry entry)
		{
			if (this.CheckCurrentState(BossBase.BossState.COMBAT))
			{
				this.CompletedAnimAttack1();
			}
		};
	}

	private void CompletedAnimAttack1()
	{
		base.rb2.velocity = Vector3.zero;
		this.boxCollider2D.isTrigger = false;
		// Close range repeats the strike; each close completion adds one, and the one that brings
		// numberAttack to 3 plays Attack3 instead. From 0 that is the third completion: 1, 2, then
		// 3.
		if (this.distanceToPlayer() < 1.3f)
		{
			this.numberAttack++;
			if (this.numberAttack >= 3)
			{
				this.PlayAnimAttack3();
				this.numberAttack = 0;
				return;
			}
			this.PlayAnimAttack1();
			return;
		}
		else
		{
			this.CheckWalk();
			// Out of range: a roll up to 60 walks, 60.1 to 100 charges, and a roll between 60 and
			// 60.1 takes neither branch.
			float roll = UnityEngine.Random.Range(0f, 100f);
			if (roll <= 60f)
			{
				this.PlayWalkToPlayer();
				return;
			}
			if (roll >= 60.1f && roll <= 100f)
			{
				this.PlayAnimAttack2();
				return;
			}
			return;
		}
	}

	private void PlayAnimAttack2()
	{
		Vector2 vectorDirection = this.GetVectorDirection();
		if (!this.IsFlipX)
		{
			// Not flipped means charging left; the 180-degree y rotation turns the body that way.
			this.vectorAttack2 = Vector2.left;
			this.transform.eulerAngles = new Vector3(0.0f, 180f, 0.0f);
			// The charge target is 15 units ahead, clamped to posXAttack2_Min/Max. At x = 10
			// facing right (IsFlipX) with Max 20, the target is 20.
			this.posXTarget = base.transform.position.x - 15f;
			if (this.posXTarget <= this.posXAttack2_Min)
			{
				this.posXTarget = this.posXAttack2_Min;
			}
		}
		else
		{
			this.vectorAttack2 = Vector2.right;
			this.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			this.posXTarget = base.transform.position.x + 15f;
			if (this.posXTarget >= this.posXAttack2_Max)
			{
				this.posXTarget = this.posXAttack2_Max;
			}
		}
		// The charge starts when the player is on a side (GetVectorDirection is not zero).
		if (vectorDirection != Vector2.zero)
		{
			// When the direction is zero, the facing and target are set but no charge starts.
			this.OnCompletedAnimAttack2_1();
		}
	}

	private void OnCompletedAnimAttack2_1()
	{
		RuntimeManager.Play("Boss_04_Event", "SFX_Boss_Voice_Attack_3");
		// Loops the charge animation; FixedUpdate ends the charge by position, not by animation
		// end.
		this.skeletonAnimation.AnimationState.SetAnimation(0, this.anim_Attack2, true);
		// The charge runs alone: the walk and its pending strike stop.
		this.checkWalk = false;
		base.CancelInvoke("PlayAnimAttack1");
		this.moveAttackRun = true;
	}

	private void Update()
	{
		this.CheckWall();
		this.CheckEnrage();
		// Editor-only keys: A knocks the boss left and up, S right and down, each with a 0.5 unit
		// x tween.
		if (Application.isEditor && Input.GetKeyDown(KeyCode.A))
		{
			base.rb2.velocity = new Vector2(-3f, 5f);
			base.transform.DOLocalMoveX(base.transform.position.x - 0.5f, 0.5f, false).SetId(this.tweenerId);
		}
		if (Application.isEditor && Input.GetKeyDown(KeyCode.S))
		{
			base.rb2.velocity = new Vector2(3f, -5f);
			base.transform.DOLocalMoveX(base.transform.position.x + 0.5f, 0.5f, false).SetId(this.tweenerId);
		}
	}

	private void FixedUpdate()
	{
		if (base.isDie)
		{
			return;
		}
		// Charge block: the x speed sign follows the player's side from GetVectorDirection, while
		// the stop test uses the facing and posXTarget.
		if (this.CheckCurrentState(BossBase.BossState.COMBAT) && base.SpotPlayer && this.PlayerController.state != TypeState.DEATH && this.moveAttackRun)
		{
			Vector2 vectorDirection = this.GetVectorDirection();
			Vector3 newVelocity = Vector3.SmoothDamp(base.rb2.velocity, new Vector2(((vectorDirection.x != 1f) ? -this.speedMax : this.speedMax) * 10f * Time.fixedDeltaTime, base.rb2.velocity.y), ref this.velocity, this.currentMovementSmoothing);
			// Stops once x has passed the target in the facing direction, then hands off to
			// OnCompletedAnimAttack2_2.
			if ((!this.IsFlipX && base.transform.position.x <= this.posXTarget) || (this.IsFlipX && base.transform.position.x >= this.posXTarget))
			{
				this.moveAttackRun = false;
				base.rb2.velocity = Vector3.zero;
				this.OnCompletedAnimAttack2_2();
				return;
			}
			base.rb2.velocity = newVelocity;
			this.currentMovementSmoothing = this.m_MovementSmoothing;
		}
		// Walk block. Both blocks can run in one step when both flags are set.
		if (this.CheckCurrentState(BossBase.BossState.COMBAT) && base.SpotPlayer && this.checkWalk && this.PlayerController.state != TypeState.DEATH)
		{
			Vector2 vectorDirection = this.GetVectorDirection();
			float speedX = ((vectorDirection.x != 1f) ? -this.speedMax : this.speedMax) * 10f * Time.fixedDeltaTime;
			// Walk speed gets 2 faster, either way, when the player's y is at least 2.3 times the
			// boss's y, e.g. player at 4.6 and boss at 2. When the boss's y is 0 or negative, the
			// ratio is infinite, NaN or flips sign.
			if (this.PlayerController.transform.position.y / base.transform.position.y >= 2.3f)
			{
				speedX += ((vectorDirection.x != 1f) ? -2f : 2f);
			}
			Vector3 newVelocity = Vector3.SmoothDamp(base.rb2.velocity, new Vector2(speedX, base.rb2.velocity.y), ref this.velocity, this.currentMovementSmoothing);
			// At a wall on the facing side the boss turns (using FlipWall when the component is
			// present) and returns without changing this step's velocity.
			if (this.IsTouchWall && ((this.IsFlipX && base.CheckFlipXWall(Vector2.right)) || (!this.IsFlipX && base.CheckFlipXWall(Vector2.left))))
			{
				if (!this.IsFlipX)
				{
					this.vectorAttack2 = Vector2.right;
					newVelocity.x = this.speedMax * base.transform.localScale.x;
				}
				else
				{
					this.vectorAttack2 = Vector2.left;
					newVelocity.x = -this.speedMax * base.transform.localScale.x;
				}
				// Unity's implicit bool: true when a FlipWall component exists.
				bool flipWall = base.GetComponent<FlipWall>();
				this.FlipXScaleX(this.vectorAttack2, flipWall, false, true);
				return;
			}
			// When the facing does not match the player's side, the boss is not rising and no wall
			// lies that way, it turns toward the player and skips moving this step.
			if ((!this.IsFlipX && vectorDirection.x == 1f && base.rb2.velocity.y <= 0f && !base.CheckFlipXWall(Vector2.right)) || (this.IsFlipX && vectorDirection.x != 1f && base.rb2.velocity.y <= 0f && !base.CheckFlipXWall(Vector2.left)))
			{
				this.FlipXScaleX(vectorDirection, false, false, true);
				this.vectorAttack2 = vectorDirection;
				return;
			}
			base.rb2.velocity = newVelocity;
			this.currentMovementSmoothing = this.m_MovementSmoothing;
		}
	}

	/// <summary>
	/// Starts the looping enrage animation on track 1, above the action track, once health is at or
	/// below a quarter of HealthPoint, e.g. 250 of 1000.
	/// </summary>
	private void CheckEnrage()
	{
		if (base.isDie)
		{
			return;
		}
		// Set once: setting it again each frame would restart the loop.
		TrackEntry enrage = this.skeletonAnimation.state.GetCurrent(1);
		if (base.bossHeath <= this.bossDatas.HealthPoint / 4 && (enrage == null || enrage.ToString() != this.bossDatas.bossAnimation.Anim_Enrage))
		{
			this.skeletonAnimation.state.SetAnimation(1, this.bossDatas.bossAnimation.Anim_Enrage, true);
		}
	}

	/// <summary>
	/// Each child BoxCollider2D of triggerAttackGround casts a 1.5-unit ray straight down from 1.5
	/// above itself on the player layer. Each child whose ray hits applies 50 damage separately, so
	/// the player can be hit more than once per call.
	/// </summary>
	public void CheckAttackGround()
	{
		if (this.boss01.isTrigger)
		{
			this.boss01.isTrigger = false;
			Debug.LogError("/x2");
		}
		BoxCollider2D[] groundHits = this.triggerAttackGround.GetComponentsInChildren<BoxCollider2D>();
		for (int i = 0; i < groundHits.Length; i++)
		{
			RaycastHit2D hit = Physics2D.Raycast(new Vector2(groundHits[i].transform.position.x, groundHits[i].transform.position.y + 1.5f), Vector2.down, 1.5f, base.PlayerLayerMask);
			if (hit.transform != null)
			{
				// The hit object must carry PlayerController on the same object as its collider.
				hit.transform.GetComponent<PlayerController>().SetTakeDame(50, Vector2.zero, null, "");
				Debug.LogError("/x2 4");
			}
			else
			{
				Debug.LogErrorFormat("/x2 4 {0}", new object[]
				{
					""
				});
			}
		}
	}

	private void PlayAnimStun()
	{
		this.takeDameByPlayer = false;
		this.noti1.SetActive(false);
		this.noti2.SetActive(false);
		this.noti3.SetActive(false);
		// Removes a third of HealthPoint at once, e.g. 300 of 900, without checking for death.
		base.bossHeath -= base.bossDatas.HealthPoint / 3;
		this.checkStun = false;
		this.Attack2_Wind.SetActive(false);
		base.SetColliderOffAnim();
		// Plays once; the stun ends through PlayAnimEndStun only if the state is still COMBAT.
		this.skeletonAnimation.AnimationState.SetAnimation(0, this.anim_Stun, false).Complete += delegate(TrackEntry entry)
		{
			if (this.CheckCurrentState(BossBase.BossState.COMBAT))
			{
				this.PlayAnimEndStun();
			}
		};
	}

	private void PlayAnimStunLoop()
	{
		this.checkStun = true;
		this.skeletonAnimation.AnimationState.SetAnimation(0, this.anim_StunLoop, true);
	}

	/// <summary>
	/// Restores colliders and damage colour, then resumes through CheckWalk.
	/// </summary>
	private void PlayAnimEndStun()
	{
		this.unitAnimation.StopCoroutine(this.unitAnimation.ActiveColorDame());
		base.ReSetColliderOffAnim();
		this.unitAnimation.ReSetColorDame();
		this.CheckWalk();
	}

	private void PlayAnimAttack3()
	{
		RuntimeManager.Play("Boss_04_Event", "SFX_Boss_Voice_Attack_4");
		GameObject perform = GameController.GetInstance().poolManager.GetPerform(PoolManager.TypeOfPerform.Boss4Attack3);
		UnityEngine.Object.Destroy(perform, 5f);
		perform.transform.position = this.posAttack3.position;
		perform.SetActive(false);
		perform.SetActive(true);
		perform.transform.localScale = new Vector3(1.8f, 1.5f, 1f);
		// Facing is reset before the 7-unit straight cast toward the Player layer.
		this.IsFlipX = false;
		int straightDirectionCast = this.GetStraightDirectionCast(LayerMask.GetMask(new string[]
		{
			"Player"
		}), 7f);
		// The effect tilts by 6 degrees per unit of the cast's result, e.g. -1 gives -6 degrees.
		perform.transform.eulerAngles = new Vector3(0f, 0f, 6 * straightDirectionCast);
		this.FlipXScaleX(this.vectorRaycastTarget, false, false, false);
		this.skeletonAnimation.AnimationState.SetAnimation(0, this.anim_Attack3, false).Complete += delegate(TrackEntry entry)
		{
			if (this.CheckCurrentState(BossBase.BossState.COMBAT))
			{
				this.CompletedAttack3();
			}
		};
	}

	/// <summary>
	/// Resets the close-strike count so the next Attack3 again needs three close completions.
	/// </summary>
	private void CompletedAttack3()
	{
		this.numberAttack = 0;
		this.CheckWalk();
	}

	/// <summary>
	/// Starts the run loop and ramps speedMax from 0 to 10 over 0.2 s, rounded to whole numbers
	/// each step. A roll up to 50 schedules a strike after 1 s, which the charge start or
	/// DefeatBoss can cancel. A roll from 60.1 charges at once, and a roll in between keeps walking
	/// with nothing scheduled.
	/// </summary>
	private void PlayWalkToPlayer()
	{
		this.TweenerKill();
		this.check_PlayerTarget = true;
		this.skeletonAnimation.AnimationState.SetAnimation(0, this.anim_Run, true);
		this.speedMax = 0;
		DOTween.To(delegate()
		{
			return this.speedMax;
		}, delegate(float x)
		{
			this.speedMax = Mathf.RoundToInt(x);
		}, 10f, 0.2f).SetId(this.tweenerId);
		this.checkWalk = true;
		float roll = UnityEngine.Random.Range(0f, 100f);
		if (roll <= 50f)
		{
			base.Invoke("PlayAnimAttack1", 1f);
			return;
		}
		if (roll >= 60.1f && roll <= 100f)
		{
			this.PlayAnimAttack2();
			return;
		}
	}
}
