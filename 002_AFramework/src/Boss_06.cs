/*
 * Drives a Spine-animated flying boss. FixedUpdate moves it between random points inside the
 * posXMove_Min–posXMove_Max and minPosYBoss–maxPosYBoss bounds. Update runs the attack timers: a
 * timed coin flip between attack 1 and attack 2, and, once enough attacks have passed and a hold
 * time has run, a move to the current wander target followed by attack 3. Spine events from the
 * animations reach HandleAnimationStateEvent, which spawns the projectiles and later clears the
 * flags that pause wandering. Attack 3 ends in a stun whose end restores idle, damage and immunity
 * and raises the max HP, while player hits come in through SwordHit and TakeDameByPlayer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

public class Boss_06 : BossBase
{
	[Header("Move Boss")]
	[SerializeField]
	private float posXMove_Max;
	[SerializeField]
	private float posXMove_Min;
	/// <summary>
	/// Random x in [posXMove_Min, posXMove_Max) used to build a new targetPosition each time the
	/// boss arrives at the old one.
	/// </summary>
	private float posXTarget;
	
	[Header("Animation")]
	[SerializeField][SpineAnimation] private string anim_Attack1;
	[SerializeField][SpineAnimation] private string anim_Attack2;
	[SerializeField][SpineAnimation] private string anim_AttackNormal;
	[SerializeField][SpineAnimation] private string anim_Fly;
	[SerializeField][SpineAnimation] private string anim_Fly1;
	[SerializeField][SpineAnimation] private string anim_Fly2;
	[SerializeField][SpineAnimation] private string anim_Idle;
	[SerializeField][SpineAnimation] private string anim_Run;
	[SerializeField][SpineAnimation] private string anim_Stun1;
	[SerializeField][SpineAnimation] private string anim_Stun2;
	[SerializeField][SpineAnimation] private string anim_Stun3;
	[SerializeField][SpineAnimation] private string anim_StunLoop;
	[SerializeField][SpineAnimation] private string anim_StunHit;
	
	/// <summary>
	/// Set by any accepted hit and cleared by Update 1.5 s later, when it also returns the boss to
	/// Idle.
	/// </summary>
	private bool takeDameByPlayer;
	[SerializeField][Header("Speed")][Range(.0f, .3f)] private float m_MovementSmoothing = .2f;
	[SerializeField][Range(.0f, 5f)] private float speedMax;
	[SerializeField][Range(.0f, 5f)] private float speedAttack3;
	/// <summary>
	/// Smoothing time passed to SmoothDamp while an attack pins the boss to the player. Attacks
	/// zero it, and FixedUpdate eases it back toward m_MovementSmoothing.
	/// </summary>
	private float currentMovementSmoothing;
	private bool checkRun;
	/// <summary>
	/// SmoothDamp's running velocity. Attacks 1 and 2 reset it so a new chase does not carry speed
	/// from the last one.
	/// </summary>
	private Vector3 velocity = Vector3.zero;
	/// <summary>
	/// While true, FixedUpdate stops wandering and SetMoveToPlayer trails the player. It is cleared
	/// 0.3 s after the ACTION_ATTACK1 event.
	/// </summary>
	private bool checkPlayAnimAttack1;
	private bool checkPlayAnimAttack3;
	/// <summary>
	/// True while BeforeToUseAttack3 is moving the boss to its attack 3 spot, so FixedUpdate does
	/// not move it as well.
	/// </summary>
	private bool checkMoveToPosTargetAttack3;
	
	/// <summary>
	/// Boss position minus player position, taken when attack 2 or 3 starts. Attack 1's slash is
	/// aimed with it, so it stays zero until one of those has run.
	/// </summary>
	private Vector2 vectorAttack2;
	/// <summary>
	/// Null until the first attack 3. Attack3Plays reads its IsComplete.
	/// </summary>
	private TrackEntry attack3;

	#region Start
	private void Start()
	{
		StartData();
		// hpMax is a working copy that PlayAnimEndStun raises and writes back to HpMax.
		hpMax = HpMax;
		dame = TableManager.Instance.Boss_06.BossDame;
		HandleAnimEvents = HandleAnimationStateEvent;
		vectorAttack2 = new Vector2(0, 0);
	}

	/// <summary>
	/// Runs on Spine events, matched by event name, so each projectile spawns on a frame the
	/// animation marks rather than when the animation starts.
	/// </summary>
	private void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
	{
		if (e.Data.Name == ACTION_ATTACK1)
		{
			BossSlash_01 bossSlash_01 = FactoryMethodPattern.Instance.CreateSlash_01();
			bossSlash_01.SetDame = dame;
			bossSlash_01.Show(transform , vectorAttack2);
			// checkPlayAnimAttack1 stays set 0.3 s past the strike, so the boss keeps trailing the
			// player a little after the slash appears.
			UnityUtil.Instance.DelayTimeAction(() =>
			{
				checkPlayAnimAttack1 = false;
			}, 0.3f);
		}
		else if (e.Data.Name == ACTION_ATTACK2)
		{
			BossRainbow bossRainbow = FactoryMethodPattern.Instance.CreateRainbow();
			bossRainbow.ShowBeft(transform);
			// Makes the boss immune for 0.8 s while the rainbow plays out.
			StartCoroutine(DelayAfterAttack2());
		}
		else if (e.Data.Name == ACTION_ATTACK3)
		{
			BossSlash_03 bossSlash_03 = FactoryMethodPattern.Instance.CreateSlash_03();
			bossSlash_03.SetDame = dame;
			bossSlash_03.SetAngleDirection(transform);
			// The slash is aimed at the player's local position at the moment of the event, not at
			// their position when the attack began.
			bossSlash_03.Show(transform, GameManager.Instance.Player.transform.localPosition);
			// 0.6 s after the strike, the attack 3 state is undone: wandering resumes from zero
			// speed and smoothing, damage goes back to the table base, and immunity is set until
			// the stun logic lifts it.
			UnityUtil.Instance.DelayTimeAction(() =>
			{
				checkPlayAnimAttack3 = false;
				currentMovementSmoothing = 0;
				currentSpeed_Boss = 0;
				dame = TableManager.Instance.Boss_06.BossDame;
				BossController.Instance.BossImmunity(true);
				checkMoveToPosTargetAttack3 = false;
			}, .6f);
		}
	}
	#endregion

	#region SetTriggerPlayerTarget
	/// <summary>
	/// Puts the boss in Attack and hooks the Complete event of the whole animation state. Every
	/// finished animation then chains a random next attack unless attack 3 or its stun is running.
	/// </summary>
	public override void SetTriggerPlayerTarget()
    {
	    currentState = TableManager.Instance.Boss_06.CurrentState2;
	    state_Boss = Boss_State.Attack;
	    bossSpine.AnimationState.Complete += delegate
	    {
		    if (state_Boss == Boss_State.Attack && !Attack3Plays)
		    {
			    // Random.Range(0, 10) yields 0–9, so 0–1 plays AttackNormal (20%), 2–4 plays
			    // Attack2 (30%), and 5–9 play Attack1 (50%).
			    int numRandom = Random.Range(0, 10);
			    if (numRandom >= 0 && numRandom <= 1)
			    {
				    bossSpine.state.SetAnimation(0, anim_AttackNormal, false);
			    }
			    else if (numRandom >= 2 && numRandom <= 4)
			    {
				    bossSpine.state.SetAnimation(0, anim_Attack2, false);
			    }
			    else if (numRandom >= 5 && numRandom <= 7)
			    {
				    bossSpine.state.SetAnimation(0, anim_Attack1, false);
			    }
			    else if (numRandom >= 8 && numRandom <= 10)
			    {
				    bossSpine.state.SetAnimation(0, anim_Attack1, false);
			    }
		    }
	    };
    }
    #endregion

    #region SetMoveToPlayer
    /// <summary>
    /// Runs every FixedUpdate before the wander logic, and decides between turning to face the
    /// player and chasing them.
    /// </summary>
    private void SetMoveToPlayer()
    {
	    // The boss faces the player and its hitbox is re-enabled when no attack animation plays;
	    // on its way to attack 3's spot it does not trail the player.
	    if (!checkPlayAnimAttack1 && !checkPlayAnimAttack3)
	    {
		    // A positive x means the boss is right of the player, which picks scale x = 1.
		    Vector2 target = gameObject.transform.position - GameManager.Instance.Player.transform.position;
		    /*# Xoay mặt Boss_06 #*/
		    if (target.x > 0) transform.localScale = new Vector3(1, 1, 1);
		    else transform.localScale = new Vector3(-1, 1, 1);
		    // Turns the child hitbox back on after attack 1 or 3 turned it off.
		    if (!transform.GetChild(0).GetComponent<BoxCollider2D>().enabled)
				transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
		    return;
	    }
	    
	    // The chase point is 2 units left of the player with z = 0, since the two-argument Vector3
	    // constructor sets z to 0.
	    Vector3 position = new Vector3(GameManager.Instance.Player.transform.position.x - 2,
		    GameManager.Instance.Player.transform.position.y);
	    transform.position = Vector3.SmoothDamp(transform.position, position, ref velocity, currentMovementSmoothing);
    }
    #endregion

    #region FixedUpdate
    private void FixedUpdate()
	{
		// Eases smoothing and speed back up after an attack zeroed them. With a fixedDeltaTime of
		// 0.02 the factor is 0.08, so each step closes 8% of the gap, and speed is capped at
		// speedMax.
		currentMovementSmoothing = Mathf.Lerp(currentMovementSmoothing, m_MovementSmoothing, Time.fixedDeltaTime * 4);
		currentSpeed_Boss = Mathf.Lerp(currentSpeed_Boss, 5, Time.fixedDeltaTime * 4);
		if (currentSpeed_Boss > speedMax) currentSpeed_Boss = speedMax;
		
		SetMoveToPlayer();
		
		// Picks a new wander point on arrival. This runs even while an attack flag makes the code
		// below return, so attack 3's destination can change as the boss reaches it.
		if (Vector3.Distance(transform.position, targetPosition) <= GameConst.ERROR_BOSS_MOVE_GAMEPLAY)
		{
			posXTarget = Random.Range(posXMove_Min, posXMove_Max);
			targetPosition = new Vector3(posXTarget, Random.Range(minPosYBoss, maxPosYBoss), transform.position.z);
		}
			
		#region Wait_Play_Animation_Attack_1
		if (checkPlayAnimAttack1) return;
		#endregion
		
		#region Wait_Play_Animation_Attack_3
		if (checkPlayAnimAttack3) return;
		#endregion
		
		#region Move_To_PosTarget_Attack
		if (checkMoveToPosTargetAttack3) return;
		#endregion

		// The boss wanders until it reaches the target. Then checkRun is cleared so Run replays on
		// the next move.
		if (Vector3.Distance(transform.position, targetPosition) > GameConst.ERROR_BOSS_MOVE_GAMEPLAY)
		{
			if (!checkRun)
			{
				checkRun = true;
				bossSpine.state.SetAnimation(1, anim_Run, false);
			}
			checkRun = true;
			// Facing here depends on the boss's screen side (x < 8), not on where the player is.
			if (transform.position.x < 8) transform.localScale = new Vector3(-1, 1, 1);
			else transform.localScale = new Vector3(1, 1, 1);
			transform.position = Vector3.MoveTowards(transform.position, targetPosition, currentSpeed_Boss * Time.deltaTime);
		}
		else
		{
			checkRun = false;
		}
		// Above maxPosYBoss the boss takes a second step toward the target in the same frame,
		// which doubles its speed until it is back in range.
		if (transform.position.y > maxPosYBoss)
			transform.position = Vector3.MoveTowards(transform.position, targetPosition, currentSpeed_Boss * Time.deltaTime);
	}
    #endregion
    
    #region PlayAnimAttack_1
    /// <summary>
    /// Called by Update when the attack timer fires. It stops all motion and sets the flag that
    /// makes SetMoveToPlayer trail the player until the ACTION_ATTACK1 event clears it.
    /// </summary>
    public void PlayAnimAttack1()
    {
	    velocity = Vector3.zero;
	    currentMovementSmoothing = 0;
	    currentSpeed_Boss = 0;
	    checkPlayAnimAttack1 = true;
	    // Faces scale 1 by default and flips to -1 when the player is to the boss's right.
	    transform.localScale = new Vector3(1, 1, 1);
	    if (gameObject.transform.position.x < GameManager.Instance.Player.transform.position.x)
		    transform.localScale = new Vector3(-1, 1, 1);
	    TrackEntry attack1 = bossSpine.state.SetAnimation(0, anim_Attack1, false);
	    // The hitbox stays off during attack 1 until SetMoveToPlayer turns it back on after the
	    // flag clears.
	    transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
	    attack1.Complete += delegate
	    {
		    bossSpine.state.SetAnimation(0, anim_Idle, true);
	    };
    }
    #endregion
    
    #region PlayAnimAttack_2
    private void PlayAnimAttack2()
    {
	    velocity = Vector3.zero;
	    currentMovementSmoothing = 0;
	    currentSpeed_Boss = 0;
	    // Saved for the ACTION_ATTACK1 slash as well as used for facing here.
	    vectorAttack2 = gameObject.transform.position - GameManager.Instance.Player.transform.position;
	    /*# Xoay mặt Boss_06 #*/
	    if (vectorAttack2.x > 0) transform.localScale = new Vector3(1, 1, 1);
	    else transform.localScale = new Vector3(-1, 1, 1);
	    TrackEntry attack2 = bossSpine.state.SetAnimation(0, anim_Attack2, false);
	    attack2.Complete += delegate
	    {
		    bossSpine.state.SetAnimation(0, anim_Idle, true);
	    };
    }
    #endregion
    
    #region DelayAfterAttack2
    /// <summary>
    /// Starts on the ACTION_ATTACK2 event and gives 0.8 s of immunity.
    /// </summary>
    IEnumerator DelayAfterAttack2()
    {
	    BossController.Instance.BossImmunity(true);
	    yield return new WaitForSeconds(.8f);
	    BossController.Instance.BossImmunity(false);
    }
    #endregion
    
    #region BeforeToUseAttack3
    /// <summary>
    /// Called each frame by Update while attack 3 is due. It moves one step toward targetPosition
    /// at the table speed, and is a no-op within 1 unit, where Update starts attack 3 instead.
    /// </summary>
    private void BeforeToUseAttack3()
    {
	    if(Vector3.Distance(targetPosition, transform.position) <= 1) return;
	    velocity = Vector3.zero;
	    currentMovementSmoothing = 0;
	    currentSpeed_Boss = 0;
	    checkMoveToPosTargetAttack3 = true;
	    transform.position = Vector3.MoveTowards(transform.position, targetPosition, TableManager.Instance.Boss_06.SpeedMoveAttack3 * Time.deltaTime);
    }
    #endregion
    
    #region PlayAnimAttack_3
    /// <summary>
    /// Called once when the boss is within 1 unit of targetPosition. It drops the immunity the
    /// run-up may have kept and marks attack 3 as playing, which also holds off attacks 1 and 2
    /// through Attack3Plays.
    /// </summary>
    private void PlayAnimAttack3()
    {
	    BossController.Instance.BossImmunity(false);
	    checkMoveToPosTargetAttack3 = false;
	    checkPlayAnimAttack3 = true;
	    currentMovementSmoothing = 0;
	    currentSpeed_Boss = 0;
	    vectorAttack2 = gameObject.transform.position - GameManager.Instance.Player.transform.position;
	    /*# Xoay mặt Boss_06 #*/
	    if (vectorAttack2.x > 0) transform.localScale = new Vector3(1, 1, 1);
	    else transform.localScale = new Vector3(-1, 1, 1);
	    attack3 = bossSpine.state.SetAnimation(0, anim_AttackNormal, false);
	    transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = false;
	    // Raises damage by a table percentage of the base, so a base of 100 at 50% gives 150 for
	    // this attack. It is reset 0.6 s after the strike and again when the stun ends.
	    dame += TableManager.Instance.Boss_06.BossDame * TableManager.Instance.Boss_06.PercentDameAttack3 / 100;
	    // Attack 3 leaves the boss stunned.
	    attack3.Complete += delegate
	    {
		    transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
		    PlayAnimEndStun();
	    };
    }
    #endregion

    #region Update
    /// <summary>
    /// Runs the attack scheduling every frame; FixedUpdate does the movement.
    /// </summary>
    void Update()
    {
	    timeImmunity += Time.deltaTime;
	    // The timer waits at its limit until attack 1 and attack 3 are both over, so the next
	    // attack fires on the first frame one is allowed.
	    if (timeAttack < TableManager.Instance.Boss_06.TimeSpawnSlash)
	    {
		    timeAttack += Time.deltaTime;
	    }
	    else
	    {
		    if (!checkPlayAnimAttack1 && !Attack3Plays)
		    {
			    int randomAttack = Random.Range(0, 2);
			    if (randomAttack == 0)
				    PlayAnimAttack1();
			    else
				    PlayAnimAttack2();
			    timeAttack = 0;
			    // Counts attacks 1 and 2 toward the NumAttackCondition that unlocks attack 3.
			    numAttack++;
		    }
	    }
	    
	    attackHold += Time.deltaTime;
	    if (attackHold != 0 && attackHold >= TableManager.Instance.Boss_06.TimeHoldBeforeUseAttack3)
	    {
		    // Attack 3 waits until numAttack reaches NumAttackCondition.
		    if (numAttack >= TableManager.Instance.Boss_06.NumAttackCondition)
		    {
		    BeforeToUseAttack3();
		    // On arrival within 1 unit, attack 3 starts and both the hold timer and the attack
		    // count restart from zero.
		    if (Vector3.Distance(targetPosition, transform.position) <= 1 && !checkPlayAnimAttack3)
		    {
			    PlayAnimAttack3();
			    attackHold = 0;
			    numAttack = 0;
		    }
		    }
	    }

	    if (!takeDameByPlayer) return;
	    // The boss returns to Idle 1.5 s after the first hit, once attack 3 and its stun are over.
	    timeExitAttack += Time.deltaTime;
	    if (timeExitAttack >= 1.5f && !Attack3Plays)
	    {
		    timeExitAttack = 0;
		    takeDameByPlayer = false;
		    bossSpine.state.SetAnimation(0, anim_Idle, true);
	    }
    }
    #endregion
    
    // Attack 3, and the stun it ends in, play on track 0 to their end before anything else.
    private bool Attack3Plays
    {
	    get
	    {
		    // isStun alone covers the stun. The attack3 check covers the swing before it, and an
		    // attack3 of null counts as not playing.
		    return isStun || attack3 != null && !attack3.IsComplete;
	    }
    }

    #region PlayAnimEffectStun
    /// <summary>
    /// Runs when attack 3's animation completes. It plays Stun1 once, and on its end returns the
    /// boss to Idle with base damage, gameplay set back to Start and a camera move.
    /// </summary>
    private void PlayAnimEndStun()
    {
	    currentSpeed_Boss = 0;
	    // The attack loop stops for the stun.
	    state_Boss = Boss_State.None;
	    // Setting isStun keeps Attack3Plays true through the stun, which blocks attacks 1 and 2
	    // and the return to Idle after a hit.
	    BossController.Instance.Boss.isStun = true;
	    TrackEntry stun = bossSpine.state.SetAnimation(0, anim_Stun1, false);
	    stun.Complete += delegate
	    {
		    currentState = Boss_State.Idle;
		    state_Boss = Boss_State.None;
		    bossSpine.state.SetAnimation(0, anim_Idle, true);
		    dame = TableManager.Instance.Boss_06.BossDame;
		    MyPlayerPrefs.VFX = 0;
		    BossController.Instance.Boss.isStun = false;
		    // A mirror is spawned only while timeAutoSpawn is at most 3.
		    if(timeAutoSpawn <= 3)
				SpawnMirror(transform.position);
		    StateGamePlay(_state : GameplayState.Start);
		    // The boss is immune for 1.5 s after the stun, after which the message is shown.
		    BossController.Instance.BossImmunity(true);
		    UnityUtil.Instance.DelayTimeAction(() =>
		    {
			    BossController.Instance.BossImmunity(false);
			    FactoryMethodPattern.Instance.ShowMessageEnergyBlock(transform.position + new Vector3(0f, 2f, 0f), "Lạ Nhở");
		    }, 1.5f);
		    GameManager.Instance.MoveCameraByBoss(LevelBossController.Instance.listPosSpawnBossByIndexScene[2].transform.position, 1f);
		    // Each stun adds 100 to the max HP, so the fight grows longer with every attack 3.
		    hpMax += 100;
		    HpMax = hpMax;
			// A boss that died during the stun only starts its death routine once the stun has
			// finished.
			if (isDead) StartCoroutine(IEDead());
	    };
    }
    #endregion
    #region TakeDameByPlayer
    // A hit is read as the damage it does.
    protected override object[] SwordHit(StopBulletCtr sword, Vector2 push)
    {
        // Refreshes playerDamage before boxing it as the payload that TakeDameByPlayer reads.
        SetPlayerDamage();
        return new object[] { playerDamage };
    }

    public override void TakeDameByPlayer(object[] _value)
    {
	    // An immune or dead boss takes no hit.
	    if (BossController.Instance.isImmunity || isDead) return;
	    takeDameByPlayer = true;
	    // Element 0 must be a boxed int, because this cast is an unboxing and throws for any other
	    // type.
	    BossController.Instance.Boss.HP -= (int) _value[0];
	    BossController.Instance.Boss.ShowCharacter();
	    MyPlayerPrefs.VFX = 1;
	    // At zero or less HP the boss is marked dead, gameplay pauses, the level ends 5 s later,
	    // and immunity makes later hits return early.
	    if (BossController.Instance.Boss.HP <= 0)
	    {
		    currentState = Boss_State.Dead;
		    state_Boss = Boss_State.Dead;
		    BossAround.Instance.DeadAround();
		    PoolHieuUng.Instance.ShowHit("sfx_dead");
		    MyPlayerPrefs.VFX = 0;
		    StateGamePlay(_state : GameplayState.Pause_BossSpawn);
		    UnityUtil.Instance.DelayTimeAction(() =>
		    {
			    LevelBossController.Instance.EndLevel();
		    }, 5f);
		    BossController.Instance.BossImmunity(true);
	    }
    }
    #endregion
}
