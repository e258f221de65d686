/*
 * Runs a boss's fight loop. Once the player is targeted, the boss flies by tween between a right
 * and a left point, alternating sides. On arrival it does one of three things: it is stunned, it
 * steps to an alternating spot and fires two bullet bursts, or it slides to the player's x while
 * playing an attack animation. Control passes through DOTween OnComplete callbacks, Invoke by
 * name, coroutines and Spine Complete handlers, and most steps first check the Die state and
 * CheckStun so that a pending callback does nothing. Update times the stun; when it runs out, the
 * boss rises and BossMoveNormal resumes the cycle.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

public class Boss_03 : BossBase
{
	[Header("Attack 2")]
	[SerializeField] private Transform transAttack2Right;

	[SerializeField] private Transform transAttack2Left;

	[SerializeField] private float posYStun = -2;

	[SerializeField] private float posYFlyMax = -1;

	[SerializeField] private Transform posAttack2_1;

	[SerializeField] private Transform posAttack2_2;

	[SpineAnimation] [Header("Anim")] [SerializeField]
	private string anim_Attack1 = "atk1";

	[SerializeField] [SpineAnimation] 
	private string anim_Attack2;

	[SerializeField] [SpineAnimation] 
	private string anim_Idle;

	[SpineAnimation]  [SerializeField]
	private string anim_Run;

	[SpineAnimation] [SerializeField]
	private string anim_Stun;

	[SpineAnimation] [SerializeField]
	private string anim_StunLoop;

	[SpineAnimation] [SerializeField]
	private string anim_StunHit;

	[Header("Speed")] [SerializeField]
	private float speed;

	/// <summary>
	/// True from PlayAnimStun until Update's countdown ends it; while set, moves, attacks and
	/// bullets return early.
	/// </summary>
	private bool CheckStun;

	private bool takeDameByPlayer;

	/// <summary>
	/// Flipped on every move: true targets transAttack2Right and false targets the left point, so
	/// the first move goes right.
	/// </summary>
	private bool moveToEnd;
	
	private GameObject vfxEchant;

	[SerializeField] private ProCamera2DShake shake;

	/// <summary>
	/// Alternates Attack2 spots: the first call goes to posAttack2_1, the next to posAttack2_2, and
	/// so on.
	/// </summary>
	private bool checkAttack2_Pos1;

	[SerializeField] private Transform bossShootPoint;

	// Set while an attack holds the boss in place.
	private bool stopMove;

	/// <summary>
	/// Limits the lightning effect to the first time a stun ends.
	/// </summary>
	private bool checkSpawVFX;

	/// <summary>
	/// Counts moves that get past BossMoveNormal's checks.
	/// </summary>
	private int countAttack;
	
	private void Start()
	{
		StartData();
		// Subscribing here routes the named Spine events from every animation on this skeleton to
		// HandleAnimationStateEvent.
		skeletonAnimation.state.Event += HandleAnimationStateEvent;
		skeletonAnimation.state.SetAnimation(0, anim_Idle, true);
	}


	public override void SetTriggerPlayerTarget()
	{
		base.SetTriggerPlayerTarget();
		ChangeStateBoss(BossState.COMBAT);
		// Invoke finds the method by its string name, so renaming BossMoveNormal would silently
		// stop the loop.
		Invoke("BossMoveNormal", 2f);
	}

	/// <summary>
	/// The next move: every third one ends in a stun, the others in an attack.
	/// </summary>
	private void BossMoveNormal()
	{
		if (bossState == BossState.Die || stopMove)
			return;
		if (CheckStun == true)
			return;
		countAttack++;
		// With countAttack at 1 and 2 the boss attacks; at 3 it is stunned; at 4 and 5 it attacks;
		// at 6 it is stunned again.
		BossMoveToPosRandom(countAttack % 3 == 0);
	}

	private void CheckFlip()
	{
		// The exact float comparison only matches when the tween ended precisely on the point;
		// SpawBullet later reads the resulting scale sign to aim.
		if (transform.position.x == transAttack2Right.position.x)
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
		}

		if (transform.position.x == transAttack2Left.position.x)
		{
			transform.localScale = new Vector3(-1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Flies to the right or left position in turn, then attacks (or is stunned when _checkStun).
	/// </summary>
	private void BossMoveToPosRandom(bool _checkStun = false)
	{
		moveToEnd = !moveToEnd;
		Vector3 target = moveToEnd ? transAttack2Right.position : transAttack2Left.position;
		skeletonAnimation.state.SetAnimation(0, anim_Run, true);
		// Duration is distance over speed, so the pace stays constant: 10 units at speed 5 takes 2
		// seconds. Speed must be above zero.
		float time = Vector3.Distance(transform.position, target) / speed;
		transform.DOMove(target, time).SetEase(Ease.Linear).OnComplete(delegate
		{
			if (bossState == BossState.Die)
				return;
			CheckFlip();
			skeletonAnimation.state.SetAnimation(0, anim_Idle, true);
			if (_checkStun)
			{
				PlayAnimStun();
			}
			else if (Random.Range(0, 2) == 0)
			{
				MovePosAttack2();
				// The 0.5 second delay matches the MovePosAttack2 tween, so the charge starts
				// after the boss arrives.
				Invoke("CompletedAttack2", 0.5f);
			}
			else
			{
				MoveAttackPlayer();
			}
		});
	}

	private void MovePosAttack2()
	{
		if (bossState == BossState.Die || CheckStun)
			return;

		Vector3 posLeft = posAttack2_1.position;
		Vector3 posRight = posAttack2_2.position;
		Vector3 posAttack = posLeft;

		if (checkAttack2_Pos1)
		{
			posAttack = posRight;
			checkAttack2_Pos1 = false;
		}
		else
		{
			checkAttack2_Pos1 = true;
		}
			
		gameObject.transform.DOMove(posAttack, 0.5f);
	}

	private void CompletedAttack2()
	{
		if (bossState == BossState.Die || CheckStun)
			return;
		// While stopMove is true, BossMoveNormal ignores calls until IESpawVFXAttackBullet clears
		// it.
		stopMove = true;
		ActiveVFXEchant();
		skeletonAnimation.state.SetAnimation(0, anim_Attack2, false)
			.Complete += (trackEntry) =>
		{
			if (bossState == BossState.Die || CheckStun)
				return;
			// The handler acts only when the completed entry's name matches anim_Attack2.
			if (trackEntry != null && trackEntry.ToString() == anim_Attack2)
			{
				// Stops any tween still running on the boss, such as the step to the attack spot.
				DOTween.Kill(gameObject.transform);
				SpawBullet();

				skeletonAnimation.state.SetAnimation(0, anim_Idle, true);
				// The first burst fires now, the second after 1 second, and the charge effect
				// turns off at 0.75 seconds.
				StartCoroutine(IESpawVFXAttackBullet(1f));
				StartCoroutine(IEActiveVFXEchant(0.75f));
				if (this != null)
				{
					Invoke("BossMoveNormal", 0.5f);
				}

			}
		};
	}

	private void MoveAttackPlayer()
	{
		if (bossState == BossState.Die || CheckStun)
			return;
		float offsetX = transform.position.x - player.transform.position.x;
		// A positive offset means the boss is right of the player and gets scale x 1. Zero or
		// negative gives -1.
		if (offsetX > 0f)
		{
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		else
		{
			gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
		}

		Vector3 position = transform.position;
		// Only x changes, to the player's x at this moment; the slide does not follow the player
		// afterwards.
		position.x = player.transform.position.x;
		// Timeline: the attack animation starts at 0.5 s, a bullet fires at 1.5 s, and the 3 s
		// slide ends by calling the next move.
		StartCoroutine(IEWaitVFXAttackBullet(1.5f));
		StartCoroutine(IEWaitAttackAnimation(0.5f));
		gameObject.transform.DOMove(position, 3f).OnComplete(delegate
		{
			BossMoveNormal();
		});
	}

	private void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
	{
		if (bossState == BossState.Die)
		{
			return;
		}

		// These names must match the event names in the Spine data exactly.
		if (e.ToString() == "shakeattack")
		{
			shake.Shake();
		}
		else if (e.ToString() == "bullet")
		{
			SpawBullet();
		}
		else if (e.ToString() == "done")
		{
			skeletonAnimation.state.SetAnimation(0, anim_Idle, true);
		}
		else if (e.ToString() == "loopstun")
		{
			PlayAnimStunLoop();
		}
	}

	private void SpawBullet()
	{
		if (bossState == BossState.Die || CheckStun)
			return;
		GameObject bullet = BulletPool.Instacne.GetBulletPool_1();
		if (bullet != null)
		{
			// The bullet stays inactive while its position and direction are set, and is
			// re-enabled once they are ready.
			bullet.SetActive(false);
			bullet.transform.position = bossShootPoint.position;
			// Scale x of exactly 1 shoots toward Vector3.right; any other value shoots left.
			if (transform.localScale.x == 1f)
			{
				bullet.gameObject.transform.right = Vector3.right;
				bullet.transform.GetChild(0).GetChild(0).GetComponent<BulletPool_1>().shootDirection = Vector3.right;
			}
			else
			{
				bullet.gameObject.transform.right = Vector3.left;
				bullet.transform.GetChild(0).GetChild(0).GetComponent<BulletPool_1>().shootDirection = Vector3.left;
			}

			BulletPool_1 bulletPool =
				bullet.gameObject.transform.GetChild(0).GetChild(0).GetComponent<BulletPool_1>();
			bulletPool.defaultNumberShootEnd = 10;
			bulletPool.AllowToShootRandomly = true;
			bulletPool.AllowShootRotate = true;
			bullet.SetActive(true);
		}
	}

	private void Update()
	{
		// The countdown runs only while stunned.
		if (bossState == BossState.Die || !CheckStun)
			return;
		_timeCountDown -= Time.deltaTime;
		if (_timeCountDown <= 0f)
		{
			CheckStun = false;
			PlayAnimEndStun();
		}
	}

	private void PlayAnimStun()
	{
		CheckStun = true;
		_timeCountDown = timeCountDownStun;
		skeletonAnimation.state.SetAnimation(0, anim_Stun, false).Complete += (trackEntry) =>
		{
			// If the stun already ended before this animation finished, the loop is not started.
			if (CheckStun)
				PlayAnimStunLoop();
		};
	}


	private void PlayAnimStunLoop()
	{
		skeletonAnimation.state.SetAnimation(0, anim_StunLoop, true);
		transform.position = new Vector3(transform.position.x, posYStun, transform.position.z);
	}

	private void PlayAnimEndStun()
	{
		if (!checkSpawVFX)
		{
			checkSpawVFX = true;
			GameObject lightning = Instantiate(GameController.instance.dataPrefab.vfxNomarBossAcqriousLighting, transform);
			lightning.transform.localPosition = new Vector3(0, 0, 0);
			lightning.transform.localScale = new Vector3(1, 1, 1);
			lightning.transform.DOKill();
			lightning.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f);
		}
		
		// AddAnimation queues idle after the current animation instead of cutting it off.
		skeletonAnimation.state.AddAnimation(0, anim_Idle, true, 0);
		// Back up from the stun's height, then on with the moves.
		transform.DOMoveY(posYFlyMax, 0.5f);
		// The next move starts one second later, after the 0.5 s rise.
		Invoke("BossMoveNormal", 1f);
	}


	private void CompletedAnimAttack1()
	{
		if (bossState == BossState.Die || CheckStun)
			return;
		skeletonAnimation.state.SetAnimation(0, anim_Idle, true);
	}

	// The second burst of Attack2; the boss moves on after it.
	private System.Collections.IEnumerator IESpawVFXAttackBullet(float time)
	{
		yield return new WaitForSeconds(time);
		SpawBullet();
		stopMove = false;
		BossMoveNormal();
	}

	// The charge effect goes off after the time.
	private System.Collections.IEnumerator IEActiveVFXEchant(float time)
	{
		yield return new WaitForSeconds(time);
		if (vfxEchant != null)
		{
			vfxEchant.SetActive(false);
		}
	}

	private System.Collections.IEnumerator IEWaitVFXAttackBullet(float time)
	{
		yield return new WaitForSeconds(time);
		SpawBullet();
	}

	private System.Collections.IEnumerator IEWaitAttackAnimation(float time)
	{
		yield return new WaitForSeconds(time);
		if (bossState == BossState.Die || CheckStun)
			yield break;
		skeletonAnimation.state.SetAnimation(0, anim_Attack1, false).Complete += (trackEntry) => CompletedAnimAttack1();
	}

	public override void TakeDameByPlayer(object[] _value)
	{
		takeDameByPlayer = true;
		// A stunned or dead boss returns before the base class handles the damage.
		if (bossState == BossState.Die || CheckStun)
			return;
		base.TakeDameByPlayer(_value);
		if (isDie)
		{
			// The defeated boss stops where it is.
			DOTween.Kill(gameObject.transform);
			CancelInvoke();
			StopAllCoroutines();
			return;
		}
		SpawnStartEchanBulletAttackVFX();
		if (takeDameByPlayer == true)
		{
			// During Attack2, the state is not switched to TakeDame.
			if (stopMove)
				return;
			bossState = BossState.TakeDame;
		}
	}

	private void SpawnStartEchanBulletAttackVFX()
	{
	}

	private void ActiveVFXEchant()
	{
		if (vfxEchant != null)
		{
			// Killing the old tween first keeps scale tweens from stacking.
			vfxEchant.transform.DOKill();
			vfxEchant.transform.DOScale(new Vector3(1.75f, 1.75f, 1.75f), 0.5f);
			vfxEchant.SetActive(true);
		}
	}
}
