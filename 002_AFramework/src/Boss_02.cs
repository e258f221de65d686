/*
 * Runs a boss fight in a loop. After the player triggers it, the boss screams, walks between two
 * points and attacks at each one, runs and does a third attack, then calls enemies and stuns
 * itself. Each step hands off to the next through Spine Complete callbacks or an arrival check in
 * FixedUpdate, and CompletedAnimAttack counts attacks to choose what comes next. The stun ends
 * when its timer runs out in Update or at the first hit. Both ends reset countAttack and head for
 * the other point, so the cycle starts again. Each callback checks isDie, so nothing starts after
 * death.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public class Boss_02 : BossBase
{
    [SerializeField][Header("Transform")] private Transform transStart;
    [SerializeField] private Transform transEnd;

    [SerializeField][Header("Spine")][SpineAnimation] private string anim_Attack1;
    [SerializeField][SpineAnimation] private string anim_Attack2;
    [SerializeField][SpineAnimation] private string anim_Attack3;
    [SerializeField][SpineAnimation] private string anim_Die;
    [SerializeField][SpineAnimation] private string anim_Idle;
    [SerializeField][SpineAnimation] private string anim_Run;
    [SerializeField][SpineAnimation] private string anim_Walk;
    [SerializeField][SpineAnimation] private string anim_Scream;
    [SerializeField][SpineAnimation] private string anim_Stun;
    [SerializeField][SpineAnimation] private string anim_StunLoop;
    [SerializeField][SpineAnimation] private string anim_StunHit;

    [SerializeField] [Header("Variable")] private float maxSpeed;
    [SerializeField] private float forceToApply;
    [SerializeField] private GameObject targetAttackPlayer;

    [SerializeField][Header("Prefabs")] private GameObject[] ObjEnemy;
    [SerializeField] private Transform transSpawEnemy1;
    [SerializeField] private Transform transSpawEnemy2;
    [SerializeField] private Com.LuisPedroFonseca.ProCamera2D.ProCamera2DShake shake;

    /// <summary>
    /// These flags are what FixedUpdate reads to move the boss. WalkToTarget or RunToTarget sets
    /// one, and reaching posXTarget clears it.
    /// </summary>
    private bool moveNomal;
    private bool moveRun;
    /// <summary>
    /// True while the target is transEnd. CheckFlip toggles it, so walks alternate between the two
    /// points.
    /// </summary>
    private bool moveToEnd;
    /// <summary>
    /// Set by the first hit during a stun, so later hits in the same stun do not restart the
    /// stun-hit animation. It is cleared when the stun ends.
    /// </summary>
    private bool takeDameByPlayer;

    [SerializeField] [Header("Object")] private GameObject noti1;
    [SerializeField] private GameObject noti2;

    /// <summary>
    /// Counts the attacks since the stun last ended: 1 leads to a walk, 2 to a run, and 3 or more
    /// to the enemy call.
    /// </summary>
    private int countAttack;

    private float posXTarget;

    /// <summary>
    /// Each holds the enemy from one spawn point. A destroyed Unity object compares equal to null,
    /// so that point can spawn again.
    /// </summary>
    private GameObject enemy1;
    private GameObject enemy2;

    void Start()
    {
        StartData();
        skeletonAnimation.state.Event += HandleAnimationStateEvent;
        SetAnimation(anim_Idle);
    }

    void Update()
    {
        if (isDie || !IsStunt)
        {
            return;
        }
        _timeCountDown -= Time.deltaTime;
        if (_timeCountDown <= 0f)
        {
            // Passing false means the stun timed out, so the boss walks instead of running.
            PlayAnimEndStun(false);
        }
    }

    void FixedUpdate()
    {
        if (isDie || (!moveNomal && !moveRun))
        {
            return;
        }
        // Walks at half maxSpeed and runs at maxSpeed toward the point ahead; reaching it ends the
        // move.
        float speed = moveRun ? maxSpeed : maxSpeed / 2f;
        // Speed comes out as maxSpeed while running and half of it while walking.
        float distance = posXTarget - transform.position.x;
        // The boss counts as arrived once it is within one fixed step of travel. For example, with
        // maxSpeed 4 and fixedDeltaTime 0.02, a walk stops within 0.04 units. Until then the force
        // pushes toward the target and the x velocity is clamped to plus or minus speed, with y
        // left to gravity.
        if (Mathf.Abs(distance) > speed * Time.fixedDeltaTime)
        {
            rb2.AddForce(new Vector2(Mathf.Sign(distance) * forceToApply, 0f));
            rb2.velocity = new Vector2(Mathf.Clamp(rb2.velocity.x, -speed, speed), rb2.velocity.y);
        }
        else
        {
            rb2.velocity = new Vector2(0f, rb2.velocity.y);
            if (moveRun)
            {
                moveRun = false;
                AttackAfterRun();
            }
            else
            {
                moveNomal = false;
                // Turns toward the player and switches to the other point before attacking, so the
                // next walk or run heads back.
                CheckFlip();
                PlayAttack();
            }
        }
    }

    public override void SetTriggerPlayerTarget()
    {
        base.SetTriggerPlayerTarget();
        // Invoke calls by name, so the string must match StartScream. The scream starts two
        // seconds after the trigger.
        Invoke("StartScream", 2f);
    }

    /// <summary>
    /// Turns toward the player and takes the other point as the next target.
    /// </summary>
    void CheckFlip()
    {
        CheckFlipToPlayer();
        moveToEnd = !moveToEnd;
        posXTarget = moveToEnd ? transEnd.position.x : transStart.position.x;
    }

    void StartScream()
    {
        shake.Shake();
        currentAnimName = anim_Scream;
        skeletonAnimation.state.SetAnimation(0, anim_Scream, false).Complete += delegate (TrackEntry trackEntry)
        {
            CompletedScream();
        };
    }

    void CompletedScream()
    {
        if (isDie)
        {
            return;
        }
        // The first walk always goes to transEnd, and CheckFlip alternates the target after that.
        moveToEnd = true;
        posXTarget = transEnd.position.x;
        WalkToTarget();
    }

    void WalkToTarget()
    {
        moveNomal = true;
        SetAnimation(anim_Walk);
    }

    /// <summary>
    /// Attack1 or Attack2 at random after a walk.
    /// </summary>
    void PlayAttack()
    {
        // The int overload of Random.Range excludes its upper bound, so this gives 0 or 1 with
        // equal odds.
        string anim = Random.Range(0, 2) == 0 ? anim_Attack1 : anim_Attack2;
        currentAnimName = anim;
        skeletonAnimation.state.SetAnimation(0, anim, false).Complete += delegate (TrackEntry trackEntry)
        {
            CompletedAnimAttack();
        };
    }

    void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (isDie)
        {
            return;
        }
        // An attack's event is its strike: the hitbox toward the player is on for a moment.
        string anim = trackEntry.ToString();
        // The track entry is compared with the attack animation names, so events from other
        // animations do nothing here.
        if (anim == anim_Attack1 || anim == anim_Attack2 || anim == anim_Attack3)
        {
            shake.Shake();
            targetAttackPlayer.SetActive(true);
            // The hitbox is switched off again 0.2 seconds later through a DOTween delayed call.
            DOVirtual.DelayedCall(0.2f, () => targetAttackPlayer.SetActive(false));
        }
    }

    /// <summary>
    /// The second attack is followed by a run to the other point, the third by the enemies' call.
    /// </summary>
    void CompletedAnimAttack()
    {
        if (isDie)
        {
            return;
        }
        // Normal cycle: after the first attack count is 1 and the boss walks back, after the
        // second it is 2 and the boss runs, and after Attack3 it is 3 and the enemies are called.
        countAttack++;
        if (countAttack == 1)
        {
            WalkToTarget();
        }
        else if (countAttack == 2)
        {
            RunToTarget();
        }
        else
        {
            PlayAnimSpawEnemy();
        }
    }

    void AttackAfterRun()
    {
        // This only faces the player; posXTarget is left unchanged.
        CheckFlipToPlayer();
        currentAnimName = anim_Attack3;
        skeletonAnimation.state.SetAnimation(0, anim_Attack3, false).Complete += delegate (TrackEntry trackEntry)
        {
            CompletedAnimAttack();
        };
    }

    void PlayAnimSpawEnemy()
    {
        // A zero-delay Invoke shows the notice on a later frame, alongside the scream.
        Invoke("SetDelayShowNoti1", 0f);
        currentAnimName = anim_Scream;
        skeletonAnimation.state.SetAnimation(0, anim_Scream, false).Complete += delegate (TrackEntry trackEntry)
        {
            if (isDie)
            {
                return;
            }
            // An enemy comes at each spawn point that has none alive.
            if (enemy1 == null)
            {
                SpawEnemy(Random.Range(0, ObjEnemy.Length), transSpawEnemy1.position, 1);
            }
            if (enemy2 == null)
            {
                SpawEnemy(Random.Range(0, ObjEnemy.Length), transSpawEnemy2.position, 2);
            }
            // The stun follows the call even when both spawn points already had living enemies.
            PlayAnimStun();
        };
    }

    GameObject SpawEnemy(int indexRandom, Vector3 pos, int indexSpaw)
    {
        GameObject enemy = Instantiate(ObjEnemy[indexRandom], pos, Quaternion.identity);
        // An indexSpaw of 1 fills enemy1, and any other value fills enemy2.
        if (indexSpaw == 1)
        {
            enemy1 = enemy;
        }
        else
        {
            enemy2 = enemy;
        }
        return enemy;
    }

    /// <summary>
    /// The notice of the enemies' call, shown for a second.
    /// </summary>
    void SetDelayShowNoti1()
    {
        noti1.SetActive(true);
        DOVirtual.DelayedCall(1f, () => noti1.SetActive(false));
    }

    /// <summary>
    /// The notice of the stun's end, shown for a second.
    /// </summary>
    void SetDelayShowNoti2()
    {
        noti2.SetActive(true);
        DOVirtual.DelayedCall(1f, () => noti2.SetActive(false));
    }

    void PlayAnimStun()
    {
        ChangeStateBoss(BossState.STUNT);
        // Update counts this timer down while the state is STUNT.
        _timeCountDown = timeCountDownStun;
        if (stunObj != null)
        {
            stunObj.SetActive(true);
        }
        currentAnimName = anim_StunLoop;
        // The Stun animation plays once, then the queued StunLoop repeats until the stun ends.
        skeletonAnimation.state.SetAnimation(0, anim_Stun, false);
        skeletonAnimation.state.AddAnimation(0, anim_StunLoop, true, 0f);
    }

    /// <summary>
    /// Ends the stun: when time ran out, or when the player hit the boss in it.
    /// </summary>
    void PlayAnimEndStun(bool checkEndByTargetPlayer)
    {
        ChangeStateBoss(BossState.COMBAT);
        takeDameByPlayer = false;
        // Resetting the count makes the next cycle go through its walk, run and call steps again.
        countAttack = 0;
        if (stunObj != null)
        {
            stunObj.SetActive(false);
        }
        Invoke("SetDelayShowNoti2", 0f);
        CheckFlip();
        // When a hit ended the stun, the boss runs straight to the other point and opens with
        // Attack3.
        if (checkEndByTargetPlayer)
        {
            RunToTarget();
        }
        else
        {
            WalkToTarget();
        }
    }

    void RunToTarget()
    {
        moveRun = true;
        SetAnimation(anim_Run);
    }

    public override void TakeDameByPlayer(object[] _value)
    {
        if (isDie)
        {
            return;
        }
        base.TakeDameByPlayer(_value);
        if (isDie)
        {
            // Clearing the movement flags stops FixedUpdate from pushing the body after death.
            rb2.velocity = Vector2.zero;
            moveNomal = false;
            moveRun = false;
            currentAnimName = anim_Die;
            skeletonAnimation.state.SetAnimation(0, anim_Die, false);
        }
        else if (IsStunt && !takeDameByPlayer)
        {
            // The first hit in a stun shows the stun hit and the stun ends in a run.
            takeDameByPlayer = true;
            // The stun ends only when the stun-hit animation completes, and then it ends with a
            // run.
            skeletonAnimation.state.SetAnimation(0, anim_StunHit, false).Complete += delegate (TrackEntry trackEntry)
            {
                if (!isDie)
                {
                    PlayAnimEndStun(true);
                }
            };
        }
    }
}
