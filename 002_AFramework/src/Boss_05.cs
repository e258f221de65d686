/*
 * Drives a boss whose attack cycle is chained through Spine animation events, animation
 * completions and DOTween delays. Each call to SetTriggerPlayerTarget counts an attack. Below
 * maxAttack it starts a side step and ground attack: MovePlayerAttack2 steps, then the "attack2"
 * event runs the boss toward a computed x. At maxAttack it dashes left, jumps and fires the laser,
 * from PlayAttack1 to CompletedAttack1. The "OnIdle" event and CompletedAttack1 both lead back to
 * SetTriggerPlayerTarget, so the cycle sustains itself until death. On death, Update fades two
 * sprites and Vanish removes the object, while during life FixedUpdate crossfades the sprite pairs
 * back to full.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;
using Spine;

public class Boss_05 : BossBase
{
    [SerializeField, Header(nameof(Boss_05)), SpineAnimation] string anim_Attack1;
    [SerializeField, SpineAnimation] string anim_Attack1_2;
    [SerializeField, SpineAnimation] string anim_Attack1_end;
    [SerializeField, SpineAnimation] string anim_Attack1_loop;
    [SerializeField, SpineAnimation] string anim_Attack2;
    [SerializeField, SpineAnimation] string anim_Idle;
    [SerializeField, SpineAnimation] string anim_Run;
    [SerializeField, SpineAnimation] string anim_Stun;
    [SerializeField, SpineAnimation] string anim_StunLoop;
    [SerializeField, SpineAnimation] string anim_StunHit;
    [SerializeField, SpineAnimation] string anim_Scream;
    [SerializeField, SpineAnimation] string anim_JumpUp;
    [SerializeField, SpineAnimation] string anim_JumpDown;

    bool takeDameByPlayer;

    [SerializeField, Range(0, .3f), Header(nameof(Boss_05))] private float m_MovementSmoothing;
    public float speedMax;
    Vector3 velocity;
    [SerializeField, Header(nameof(Boss_05))] LazerBoss5 lazer;
    [SerializeField, Header(nameof(Boss_05))] Transform transLeft;
    [SerializeField] Transform transRight;
    Vector2 vectorAttack2;
    /// <summary>
    /// posXTarget holds a relative x offset in MovePlayerAttack2 but an absolute x in the "attack2"
    /// run; currentMovementSmoothing is reset on each trigger and drifts in FixedUpdate for
    /// Extreme.
    /// </summary>
    float posXTarget, currentMovementSmoothing;
    /// <summary>
    /// Set once the first walk of a round is scheduled and cleared by the "OnIdle" event; while
    /// false the walk is delayed (Normal) or doubled (Extreme).
    /// </summary>
    bool checkWalk;
    bool checkAttack2NumberOne;
    /// <summary>
    /// Written by MovePlayerAttack2 and read by the "attack2" event for facing and for the run
    /// target.
    /// </summary>
    bool moveToRight;
    bool moveToTargetAttack1;
    bool vanishStarted;

    private float scaleGravity;
    [SerializeField] private float JumpPower;

    [SerializeField] BossVersion currentBossVersion;
    [SerializeField] int maxAttack;
    /// <summary>
    /// Compared with maxAttack to choose the laser attack; reset only in CompletedAttack1 once it
    /// is 5 or more.
    /// </summary>
    int numberOfAttack;
    /// <summary>
    /// Hits taken in Extreme since the last side step.
    /// </summary>
    int countAttackWeakPoint;
    bool willWalk;
    bool isAttack;
    /// <summary>
    /// False from PlayAttack1 until CompletedAttack1 and after death; the loop completion handler
    /// only ends the laser attack while it is false.
    /// </summary>
    bool canMove = true;
    [SerializeField] bool isDontMove;
    [SerializeField] bool isEnemiesDebuffAppear;
    [SerializeField] Vector3 posDefault;
    [SerializeField] Transform pointPlayerAttack;
    [SerializeField] float moveSpeed;
    float moveTime;
    [SerializeField] GameObject flottingHPObj;
    [SerializeField] ForestBG[] backgoundParts;
    [SerializeField, Header("Effects")] GameObject[] swipe;
    [SerializeField] GameObject[] sweepWeapon;
    // [0] is the star fall, [1..3] the falls of the events.
    [SerializeField] GameObject[] mount;
    [SerializeField] GameObject[] boss_Effect;
    [SerializeField, Header("Audio")] AudioSource boss_Source;
    // [0] the attack, [1] the jump, [2] the laser, [3] the swipe, [4] the sweep, [5] the fall.
    [SerializeField] AudioClip[] boss_Audio;
    [SerializeField, Header("Fade")] SpriteRenderer sprite;
    [SerializeField] SpriteRenderer sprite2;
    [SerializeField] SpriteRenderer sprite3;
    [SerializeField] SpriteRenderer sprite4;
    /// <summary>
    /// opacity and opacity3 start opaque, opacity2 and opacity4 transparent; FixedUpdate crossfades
    /// sprite with sprite2 and sprite3 with sprite4.
    /// </summary>
    float opacity = 1f, opacity2, opacity3 = 1f, opacity4;
    [SerializeField] SkeletonAnimation wpSkeletonBoss;

    private void Start()
    {
        StartData();
        // Saved so CompletedAttack1 can restore gravity after the Static body of the jump.
        scaleGravity = rb2.gravityScale;
        // All attack effects and the attack2 run hang on this handler, so it must be registered
        // before the first trigger.
        skeletonAnimation.AnimationState.Event += HandleAnimationStateEvent;
        skeletonAnimation.AnimationState.SetAnimation(0, anim_Idle, true);
    }

    void PlayAttackAudio(int index)
    {
        boss_Source.PlayOneShot(boss_Audio[index]);
    }

    IEnumerator StartStarFall()
    {
        // Waits one frame before showing the star fall started by an animation event.
        yield return null;
        mount[0].SetActive(true);
    }

    IEnumerator StopStarFall()
    {
        yield return null;
        mount[0].SetActive(false);
    }

    public override void SetTriggerPlayerTarget()
    {
        if (isDie) return;
        // Restarts the smoothing value that FixedUpdate drifts in Extreme.
        currentMovementSmoothing = m_MovementSmoothing;
        numberOfAttack++;
        // The attack sound plays on the call where the count reaches maxAttack (again once the
        // count restarts after the fifth attack).
        if (numberOfAttack == maxAttack) PlayAttackAudio(0);

        if (currentBossVersion == BossVersion.Normal)
        {
            if (numberOfAttack >= maxAttack)
            {
                MoveToPosAttack();
            }
            else
            {
                if (!checkWalk)
                {
                    // The first walk of a round waits 1 s; later ones start at once.
                    DOVirtual.DelayedCall(1f, () => MovePlayerAttack2());
                    checkWalk = true;
                }
                else { MovePlayerAttack2(); }
            }
        }
        else if (currentBossVersion == BossVersion.Extreme)
        {
            // Extreme waits only 0.5 s, and on the first walk of a round steps twice, 0.6 s apart,
            // so two attack2 animations are started in a row.
            DOVirtual.DelayedCall(.5f, () =>
                {
                    if (numberOfAttack >= maxAttack)
                    {
                        MoveToPosAttack();
                    }
                    else
                    {
                        if (!checkWalk)
                        {
                            MovePlayerAttack2();
                            DOVirtual.DelayedCall(.6f, () => MovePlayerAttack2());
                            checkWalk = true;
                        }
                        else { MovePlayerAttack2(); }
                    }
                });
        }
    }

    public void MovePlayerAttack2()
    {
        var pos = new Vector2(0, 0);
        // Example: with moveToRight false, rand 0–2 keeps the boss in place and sets moveToRight,
        // while rand 3–5 steps 2 units left. With moveToRight true the step is always 2 left and
        // the flag clears, so two stays in place never follow each other.
        int rand = Random.Range(0, 6);

        if (moveToRight == false && rand <= 2)
        {
            pos = new Vector2(0, 0);
            moveToRight = true;
        }
        else if (moveToRight == true || rand > 2)
        {
            pos = new Vector2(-2, 0);
            moveToRight = false;
        }

        vectorAttack2 = pos;
        posXTarget = vectorAttack2.x;
        // Starts a fresh Extreme hit count for this attack.
        countAttackWeakPoint = 0;

        // Steps relative to the current x over 0.5 s, then waits 0.6 s before the attack unless
        // the boss died meanwhile.
        transform.DOMoveX(transform.position.x + posXTarget, .5f).OnComplete(() =>
        {
            DOVirtual.DelayedCall(.6f,
               () =>
               {
                   if (isDie) return;
                   willWalk = false;
                   PlayAnimAttack2();
               });
        });
    }
    void PlayAnimAttack2()
    {
        isAttack = true;
        skeletonAnimation.AnimationState.SetAnimation(0, anim_Attack2, false);
    }

    /// <summary>
    /// Dispatches Spine events by name; each effect object is shown and hidden after a fixed delay
    /// (0.3 s swipes, 0.5 s sweeps, 2.5 s falls).
    /// </summary>
    private void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "swipe_boss_500_L")
        {
            swipe[0].SetActive(true);
            boss_Source.PlayOneShot(boss_Audio[3]);

            DOVirtual.DelayedCall(.3f, () => swipe[0].SetActive(false));
        }

        if (e.Data.Name == "sweep_boss_500_L")
        {
            sweepWeapon[0].SetActive(true);
            boss_Source.PlayOneShot(boss_Audio[4]);

            DOVirtual.DelayedCall(.5f, () => sweepWeapon[0].SetActive(false));
        }

        if (e.Data.Name == "Star_fall")
        {
            mount[1].SetActive(true);
            boss_Source.PlayOneShot(boss_Audio[5]);
            DOVirtual.DelayedCall(2.5f, () => mount[1].SetActive(false));
        }

        if (e.Data.Name == "swipe_boss_500_R")
        {
            swipe[1].SetActive(true);
            boss_Source.PlayOneShot(boss_Audio[3]);

            DOVirtual.DelayedCall(.3f, () => swipe[1].SetActive(false));
        }

        if (e.Data.Name == "sweep_boss_500_R")
        {
            sweepWeapon[1].SetActive(true);
            boss_Source.PlayOneShot(boss_Audio[4]);

            DOVirtual.DelayedCall(.5f, () => sweepWeapon[1].SetActive(false));
        }

        if (e.Data.Name == "swipe_boss_500_Star_fall_L")
        {
            mount[2].SetActive(true);
            boss_Source.PlayOneShot(boss_Audio[5]);
            DOVirtual.DelayedCall(2.5f, () => mount[2].SetActive(false));
        }

        if (e.Data.Name == "swipe_boss_500_Star_fall_R")
        {
            mount[3].SetActive(true);
            boss_Source.PlayOneShot(boss_Audio[5]);
            DOVirtual.DelayedCall(2.5f, () => mount[3].SetActive(false));
        }

        if (e.Data.Name == "attack2")
        {
            willWalk = true;
            // Faces the run: ScaleX -1 when moveToRight is set, 1 otherwise.
            if (moveToRight) skeletonAnimation.skeleton.ScaleX = -1;
            else skeletonAnimation.skeleton.ScaleX = 1;
            skeletonAnimation.AnimationState.SetAnimation(0, anim_Run, true);
            if (isEnemiesDebuffAppear == true)
            {
                // One unit from posDefault on the side away from pointPlayerAttack; e.g.
                // posDefault.x 0 and player at 3 give Sign(-3) = -1, so the target is -1.
                posXTarget = posDefault.x + Mathf.Sign(posDefault.x - pointPlayerAttack.position.x);
            }
            else
            {
                if (moveToRight)
                {
                    // If transRight is right of the player point the target is 1.5 inside it, else
                    // 0.5 beyond it; e.g. transRight 8, player 2 give 8 - 1.5 = 6.5.
                    posXTarget = transRight.position.x - (Mathf.Sign(transRight.position.x - pointPlayerAttack.position.x) + .5f);
                }
                else
                {
                    // Mathf.Sign of an absolute value is 1, so this target is always transLeft.x +
                    // 1.5.
                    posXTarget = transLeft.position.x + (Mathf.Sign(Mathf.Abs(transLeft.position.x - pointPlayerAttack.position.x)) + .5f);
                }
            }

            float distance = 0;
            float transformX = transform.position.x;
            if (transformX > posXTarget)
            {
                distance = transformX - posXTarget;
            }
            else
            {
                distance = posXTarget - transformX;
            }
            // Duration is distance / moveSpeed, keeping the run speed constant; e.g. 6 units at
            // moveSpeed 3 take 2 s.
            moveTime = 1 / moveSpeed * distance;
            transform.DOMoveX(posXTarget, moveTime);
        }

        if (e.Data.Name == "OnIdle")
        {
            speedMax = 0;
            // The next trigger then treats its walk as the first of a round.
            checkWalk = false;
            PlayAnimStunLoop();
        }

        if (e.Data.Name == "rand_start_star_fall")
        {
            StartCoroutine(StartStarFall());
        }

        if (e.Data.Name == "rand_stop_star_fall") StartCoroutine(StopStarFall());
    }

    void PlayAnimStunLoop()
    {
        // The rest after an attack; the next step of the cycle follows it.
        skeletonAnimation.AnimationState.SetAnimation(0, anim_StunLoop, false).Complete += trackEntry =>
        {
            isAttack = false;
            SetTriggerPlayerTarget();
        };
    }

    void PlayAnimEndStun()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, anim_Stun, false);
    }

    void MoveToPosAttack()
    {
        moveToTargetAttack1 = true;
        if (currentBossVersion == BossVersion.Normal)
        {
            // Dashes to transLeft in 0.15 s and pauses 0.15 s before jumping; Extreme uses 0.05 s
            // for both.
            transform.DOMoveX(transLeft.position.x, .15f).SetEase(Ease.Linear).OnComplete(() =>
            {
                DOVirtual.DelayedCall(.15f, () =>
                {
                    JumpToPos();
                });
            });
        }
        else if (currentBossVersion == BossVersion.Extreme)
        {
            transform.DOMoveX(transLeft.position.x, .05f).SetEase(Ease.Linear).OnComplete(() =>
            {
                DOVirtual.DelayedCall(.05f, () =>
                {
                    JumpToPos();
                });
            });
        }
    }

    void JumpToPos()
    {
        // A Static body keeps physics from pulling the boss down while airborne; CompletedAttack1
        // restores Dynamic.
        rb2.bodyType = RigidbodyType2D.Static;
        // Slides the floating HP bar 13 units right over 0.5 s; CompletedAttack1 slides it back by
        // the same amount.
        flottingHPObj.transform.DOMove(new Vector3(flottingHPObj.transform.position.x + 13f, flottingHPObj.transform.position.y, 0), .5f);
        PlayAttack1();
    }

    private void PlayAttack1()
    {
        canMove = false;
        // Track 0 plays the jump while track 1 chains Attack1, Attack1_2 and the loop.
        skeletonAnimation.AnimationState.SetAnimation(0, anim_JumpUp, false);
        TrackEntry attack1 = skeletonAnimation.AnimationState.SetAnimation(1, anim_Attack1, false);
        attack1.Complete += trackEntry => PlayAttack1_2();
        // The laser fires from the start of Attack1_2 until the first loop ends.
        skeletonAnimation.AnimationState.AddAnimation(1, anim_Attack1_2, false, 0);
        skeletonAnimation.AnimationState.AddAnimation(1, anim_Attack1_loop, true, 0).Complete += trackEntry =>
        {
            // Complete fires at the end of each loop pass; CompletedAttack1 sets canMove true, so
            // only the first pass ends the attack, and a dead boss never does.
            if (!isDie && !canMove) CompletedAttack1();
        };

        // Background parts speed up to 15 during the laser; CompletedAttack1 sets them back to 1.
        foreach (var item in backgoundParts)
        {
            item.GetComponent<ForestBG>().countStopDelay = 0;
            item.speed = 15;
        }

        boss_Source.PlayOneShot(boss_Audio[1]);

    }
    private void PlayAttack1_2()
    {
        lazer.gameObject.SetActive(true);
        boss_Source.PlayOneShot(boss_Audio[2]);
    }
    private void CompletedAttack1()
    {
        rb2.bodyType = RigidbodyType2D.Dynamic;
        rb2.gravityScale = scaleGravity;
        canMove = true;
        foreach (var item in backgoundParts)
        {
            item.GetComponent<ForestBG>().countStopDelay = 1;
            item.speed = 1;
        }
        // Clearing track 1 stops the laser loop so the jump down on track 0 is shown.
        skeletonAnimation.AnimationState.ClearTrack(1);
        lazer.gameObject.SetActive(false);

        flottingHPObj.transform.DOMove(new Vector3(flottingHPObj.transform.position.x - 13f, flottingHPObj.transform.position.y, 0), .5f);
        skeletonAnimation.AnimationState.SetAnimation(0, anim_JumpDown, false);

        // From a count of 5, the jump down is replaced at once by a double-speed run and the count
        // restarts; below 5 the count stays at or above maxAttack, so the next trigger picks the
        // laser attack again.
        if(numberOfAttack >= 5)
        {
            skeletonAnimation.AnimationState.SetAnimation(0, anim_Run, true).TimeScale = 2;
            numberOfAttack = 0;
        }
        // One second later the next cycle begins.
        DOVirtual.DelayedCall(1f, () => SetTriggerPlayerTarget());
    }

    private void Update()
    {
        if (isDie)
        {
            // Holds a dead isDontMove boss in place against physics.
            if (isDontMove && !canMove)
            {
                rb2.velocity = Vector3.zero;
            }
            if (currentBossVersion == BossVersion.Normal)
            {
                // Alpha falls by 1 per second, so from 1 it reaches 0.2 after 0.8 s (1.6 s in
                // Extreme). vanishStarted keeps Vanish from being scheduled on every later frame.
                opacity -= Time.deltaTime;
                opacity3 -= Time.deltaTime;
                sprite.color = new Color(1, 1, 1, opacity);
                sprite3.color = new Color(1, 1, 1, opacity3);
                if (opacity <= 0.2 && !vanishStarted)
                {
                    vanishStarted = true;
                    DOVirtual.DelayedCall(1, () =>
                    {
                        StartCoroutine(Vanish());
                    });
                }
            }
            else if (currentBossVersion == BossVersion.Extreme)
            {
                opacity -= Time.deltaTime / 2;
                opacity3 -= Time.deltaTime / 2;
                sprite.color = new Color(1, 1, 1, opacity);
                sprite3.color = new Color(1, 1, 1, opacity3);
                if (opacity <= 0.2 && !vanishStarted)
                {
                    vanishStarted = true;
                    DOVirtual.DelayedCall(1, () =>
                    {
                        StartCoroutine(Vanish());
                    });
                }
            }
        }
    }

    private void FixedUpdate()
    {
        // The fade of the dead boss is not undone.
        if (isDie) return;
        // While alive, a faded sprite climbs back to full alpha as its partner fades at the same
        // rate; in FixedUpdate Time.deltaTime is the fixed step.
        if (sprite.color.a < 1)
        {
            opacity += Time.deltaTime;
            opacity2 -= Time.deltaTime;
            sprite.color = new Color(1, 1, 1, opacity);
            sprite2.color = new Color(1, 1, 1, opacity2);
        }

        if (sprite3.color.a < 1)
        {
            opacity3 += Time.deltaTime;
            opacity4 -= Time.deltaTime;
            sprite3.color = new Color(1, 1, 1, opacity3);
            sprite4.color = new Color(1, 1, 1, opacity4);
        }

        // Extreme keeps wpSkeletonBoss hidden each step, and currentMovementSmoothing rises by
        // 0.01 until it passes m_MovementSmoothing, then drops by 0.05, so it hovers around that
        // value.
        if (currentBossVersion == BossVersion.Extreme)
        {
            wpSkeletonBoss.gameObject.SetActive(false);
            if (currentMovementSmoothing <= m_MovementSmoothing)
            {
                currentMovementSmoothing += 0.01f;
            }
            else
            {
                currentMovementSmoothing -= 0.05f;
            }
            
        }
    }

    IEnumerator Vanish()
    {
        // Hides the skeleton, freezes the body, spawns the death effect and plays its clip. The
        // effect is destroyed after 3 s, and the boss is removed after the same 3 s.
        skeletonAnimation.gameObject.SetActive(false);
        rb2.bodyType = RigidbodyType2D.Static;
        var effect = Instantiate(boss_Effect[3], transform.position, Quaternion.identity);
        Destroy(effect, 3);
        boss_Source.PlayOneShot(boss_Effect[3].GetComponent<AudioSource>().clip);
        yield return new WaitForSeconds(3);
        Destroy(gameObject);

    }
    public override void TakeDameByPlayer(object[] _value)
    {
        if (isDie) return;
        // Normal passes damage straight to the base; Extreme counts the hit first.
        if (currentBossVersion == BossVersion.Normal)
        {
            base.TakeDameByPlayer(_value);
        }
        else if (currentBossVersion == BossVersion.Extreme)
        {
            countAttackWeakPoint++;
            base.TakeDameByPlayer(_value);
        }
        // Checked again because the base call may have just killed the boss.
        if (isDie)
        {
            // The dead boss stops and fades out (Update).
            transform.DOKill();
            lazer.gameObject.SetActive(false);
            canMove = false;
        }
    }
}
