/*
 * A boss driven mostly by Spine animation events: named events in its animations call the handlers
 * below, which mirror the boss on either side of x = 30, start the banana attacks, shake the
 * camera and set a run target that FixedUpdate steers toward. A charge hit stuns the boss. While
 * it is stunned and running, Update waits until it is within one unit of the target, then ends the
 * stun and re-enables the player trigger 0.3 s later. The jump attack launches the boss with its
 * colliders off. When it next becomes visible, it drops from a fixed height. Otherwise, leaving
 * the screen mirrors it across x = 30.
 */
using System.Collections;
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public class Boss_08 : BossBase
{
    [SerializeField][Header("Move Range")] private float posXMove_Max;
    [SerializeField] private float posXMove_Min;
    /// <summary>
    /// X the boss runs toward while checkRun is set; FixedUpdate steers by its side and Update ends
    /// a stunned run within 1 unit of it.
    /// </summary>
    private float posXTarget;
    [SerializeField][SpineAnimation][Header("Anim name")] private string anim_Attack1;
    [SerializeField][SpineAnimation] private string anim_Attack2;
    [SerializeField][SpineAnimation] private string anim_AttackNormal;
    [SerializeField][SpineAnimation] private string anim_Idle;
    [SerializeField][SpineAnimation] private string anim_Run;
    [SerializeField][SpineAnimation] private string anim_Stun;
    [SerializeField][SpineAnimation] private string anim_Stun1;
    [SerializeField][SpineAnimation] private string anim_Stun2;
    [SerializeField][SpineAnimation] private string anim_StunLoop;
    [SerializeField][SpineAnimation] private string anim_StunHit;
    /// <summary>
    /// Set by a charge hit; together with checkRun it makes Update watch for arrival at posXTarget.
    /// </summary>
    private bool takeDameByPlayer = false;
    [SerializeField][Header("Move")][Range(0f, 0.3f)] private float m_MovementSmoothing;
    [SerializeField][Range(0f, 50f)] private float speedMax;
    /// <summary>
    /// SmoothDamp time used by FixedUpdate; starts at m_MovementSmoothing, becomes 30 in
    /// early-phase runs and 0.3 after a charge hit.
    /// </summary>
    private float currentMovementSmoothing;
    private bool checkRun = false;
    /// <summary>
    /// SmoothDamp's running state; it must persist between physics steps, so it is a field rather
    /// than a local.
    /// </summary>
    private Vector3 velocity;
    [SerializeField][Header("Attack1")] private BananaAttack1Manager attack1Manager;
    [SerializeField] private GameObject triggerAttack1;
    private bool checkPlayAnimAttack1 = false;
    [SerializeField] private ProCamera2DShake shake;
    [SerializeField] [Header("Attack2")] private Transform posSpawBananaAttack2;
    [SerializeField] [Header("Attack3")] private float posYJumpMax;
    [SerializeField] [Range(0f, 1f)] private float speedJumpUp;
    [SerializeField] private GameObject notifiJump;
    [SerializeField] private GameObject triggerGround;
    [SerializeField] private CapsuleCollider2D coll2D;
    [SerializeField] private GameObject triggerAttack3;
    private float timeCountDownDelayJumpDown;
    /// <summary>
    /// Horizontal drift of the current jump; its sign picks the facing.
    /// </summary>
    private Vector2 vectorMove;
    private int numberAttack2;
    /// <summary>
    /// Armed by JumpTriggerGround and consumed by OnBecameVisible, so the drop runs once per jump.
    /// </summary>
    private bool checkShowNoti = false;
    void Start()
    {
        StartData();
        currentMovementSmoothing = m_MovementSmoothing;
        spine.skeleton.SetSkin("Phase2");
        // From here on, attack flow is driven by HandleAnimationStateEvent rather than by Update.
        spine.AnimationState.Event += this.HandleAnimationStateEvent;
    }
    /// <summary>
    /// Each name is tested on its own, so one event runs at most its matching handler; unknown
    /// names do nothing. ShakeX, ShakeY and ShakeZ pick shake presets 0, 1 and 2.
    /// </summary>
    private void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "BeforAttack1")
        {
            this.BeforAttack1();
        }
        if (e.Data.Name == "PlaySoundScream")
        {
            this.PlaySoundScream();
        }
        if (e.Data.Name == "ShakeX")
        {
            shake.Shake(0);
        }
        if (e.Data.Name == "ShakeY")
        {
            shake.Shake(1);
        }
        if (e.Data.Name == "ShakeZ")
        {
            shake.Shake(2);
        }
        if (e.Data.Name == "PlaySoundJump")
        {
            this.PlaySoundJump();
        }
        if (e.Data.Name == "SetMoveToPosAttack")
        {
            this.SetMoveToPosAttack();
        }
        if (e.Data.Name == "PlayAnimAttack1")
        {
            this.PlayAnimAttack1();
        }
        if (e.Data.Name == "PlayAnimAttack2")
        {
            this.PlayAnimAttack2();
        }
        if (e.Data.Name == "Attack2")
        {
            this.Attack2();
        }
        if (e.Data.Name == "BeforAttack2")
        {
            this.BeforAttack2();
        }
        if(e.Data.Name == "BeforAttack3")
        {
            this.BeforAttack3();
        }
    }

    public override void SetTriggerPlayerTarget()
    {
        // Runs 0.3 s after a stunned run ends, through the Invoke in Update.
        triggerPlayer.gameObject.tag = TagController.Instance._TagEnemy;
        triggerPlayer.SetActive(true);
    }

    private void BeforAttack1()
    {
        // The manager moves to its next position before Play, so each attack starts from a fresh
        // spot.
        attack1Manager.nextPosAttack1();
        attack1Manager.Play();
    }
    private void PlaySoundScream()
    {
        SoundManager.Instance.playSoundAsync(SoundManager.SoundName.boss08_Scream);
    }
    private void PlaySoundJump()
    {
        SoundManager.Instance.playSoundAsync(SoundManager.SoundName.boss08_Jump);
    }
    private void SetMoveToPosAttack()
    {
        // The three phase tests are exclusive. Example at x = 40: an early phase sends the boss
        // across to -16 with smoothing 30; the last-but-one phase keeps it on its side at 85;
        // maxPhase or later sends it to 105. Only the first branch changes the smoothing.
        if(currentPhase < (maxPhase - 1))
        {
            currentMovementSmoothing = 30f;
            if (transform.position.x > 30)
            {
                posXTarget = -16f;
            }
            else
            {
                posXTarget = 85;
            }
        }
        if(currentPhase == (maxPhase - 1))
        {
            if (transform.position.x > 30)
            {
                posXTarget = 85f;
            }
            else
            {
                posXTarget = -16f;
            }
        }
        if(currentPhase >= maxPhase)
        {
            if (transform.position.x > 30)
            {
                posXTarget = 105f;
            }
            else
            {
                posXTarget = 35;
            }
        }
        checkRun = true;
    }

    private void FixedUpdate()
    {
        if (checkRun)
        {
            // Mathf.Sign gives only +1 or -1, so the goal is always full speedMax toward the
            // target. The zero y component also eases vertical velocity toward 0.
            Vector3 targetVelocity = new Vector2(Mathf.Sign(posXTarget - transform.position.x) * speedMax, 0);
            rb2d.velocity = Vector3.SmoothDamp(rb2d.velocity, targetVelocity, ref velocity, currentMovementSmoothing);
        }
    }
    private void PlayAnimAttack1()
    {
        checkPlayAnimAttack1 = true;
        // The boss is mirrored on the right half of the arena (x >= 30) and unmirrored on the
        // left.
        if (transform.position.x >= 30)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        spine.AnimationState.SetAnimation(0, anim_Attack1, false);
        spine.transform.localPosition = new Vector2(0, -0.145f);
    }
    private void PlayAnimAttack2()
    {
        // Moves the spawn point to a random local x within ±0.26 and keeps its height.
        posSpawBananaAttack2.localPosition = new Vector2(Random.Range(-0.26f, 0.26f), posSpawBananaAttack2.localPosition.y);
        spine.AnimationState.SetAnimation(0, anim_Attack2, false);
        
    }
    private void Attack2()
    {
        SoundManager.Instance.playSoundAsync(SoundManager.SoundName.boss08_Drop);
        // The integer overload excludes the upper bound, so 4 or 5 bananas are thrown.
        numberAttack2 = Random.Range(4, 6);
        // StartCoroutine runs the loop only up to its first wait, so ParkAllBanana below runs
        // before the first throw.
        StartCoroutine(StartAttack2());
        BananaAttack2Manager.Instance.ParkAllBanana();
    }
    // The bananas leave one by one from the spawn point, thrown the way the boss faces, after the
    // old ones are parked.
    private IEnumerator StartAttack2()
    {
        for (int i = 0; i < numberAttack2; i++)
        {
            yield return new WaitForSeconds(0.2f);
            // Passes true when the boss is mirrored; with 5 bananas the last throw comes 1.0 s
            // after the event.
            BananaAttack2Manager.Instance.Throw(posSpawBananaAttack2.position, transform.localScale.x < 0);
        }
    }
    private void BeforAttack2()
    {
        // Resets the Spine child's scale and offset so only the root's scale decides facing.
        spine.transform.localScale = new Vector3(1, 1, 1);
        spine.transform.localPosition = new Vector2(0, -0.145f);
        if (rb2d.transform.position.x >= 30)
        {
            rb2d.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            rb2d.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    private void BeforAttack3()
    {
        spine.transform.localScale = new Vector3(1, 1, 1);
        // Same as BeforAttack2 apart from a slightly higher sprite offset.
        spine.transform.localPosition = new Vector2(0, -0.13f);
        if (rb2d.transform.position.x >= 30)
        {
            rb2d.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            rb2d.transform.localScale = new Vector3(1, 1, 1);
        }
    }
    private void Update()
    {
        // Acts only during a stunned run: a charge hit set takeDameByPlayer and SetMoveToPosAttack
        // set checkRun.
        if (takeDameByPlayer && checkRun)
        {
            spine.transform.localPosition = new Vector2(0, -0.2f);
            if (rb2d.transform.position.x >= 30)
            {
                rb2d.transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                rb2d.transform.localScale = new Vector3(1, 1, 1);
            }
            // Arrival window is strictly within one unit. Example: target -16 at x = -15.2 gives
            // 0.8, so the run stops.
            if (rb2d.transform.position.x - posXTarget < 1f && rb2d.transform.position.x - posXTarget > -1)
            {
                if (isDied)
                {
                    spine.AnimationState.SetAnimation(0, anim_Idle, false);
                }
                else
                {
                    spine.AnimationState.SetAnimation(0, anim_StunHit, false);
                }
                // Height 0.28 with offset 0.14 puts the capsule's bottom at local y 0.
                coll2D.size = new Vector2(coll2D.size.x, 0.28f);
                coll2D.offset = new Vector2(coll2D.offset.x, 0.14f);
                takeDameByPlayer = false;
                checkRun = false;
                Invoke(nameof(SetTriggerPlayerTarget), 0.3f);
            }
        }

    }
    
    private void StartJumpDown()
    {
        // Disables colliders and the ground and attack triggers, then places the boss at a fixed
        // height of 7.94.
        coll2D.enabled = false;
        triggerAttack3.SetActive(false);
        notifiJump.SetActive(false);
        checkShowNoti = false;
        triggerGround.SetActive(false);
        GetComponent<Collider2D>().enabled = false;
        SoundManager.Instance.playSoundAsync(SoundManager.SoundName.boss08_Jump);
        transform.position = new Vector3(transform.position.x, 7.94f, transform.position.z);
        if (anim_StunLoop != null)
        {
            spine.AnimationState.SetAnimation(0, anim_StunLoop, false);
        }
        // A banner may be shown only when HP is not yet low, the boss is Boss8 and ads are not
        // removed. Range(0, 99) yields 0 to 98, so a configured probability of 30 passes on 30 of
        // 99 values.
        if(checkLowHP == false && Name_Boss == GameController.BossName.Boss8 && SaveGame.getRemoveAds() == 0)
        {
            if(UnityEngine.Random.Range(0, 99) < GameContext.getProbabilityBannerShowLowHPBoss())
            {
                ManagerAds.Instance.isBannerAutoShow = true;
                ManagerAds.Instance.checkShowBannerAd();
            }
        }
    }

    private void OnBecameInvisible()
    {
        // Mirrors x about 30, e.g. 85 becomes -25 and -16 becomes 76; skipped during a stunned run
        // or in water.
        if (!takeDameByPlayer && !isTouch_Water)
        {
            if(transform.position.x > 30)
            {
                transform.position = new Vector3(30 - (transform.position.x - 30), transform.position.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(30 + (30 - transform.position.x), transform.position.y, transform.position.z);
            }
        }
    }

    private void OnBecameVisible()
    {
        // Only a jump armed by JumpTriggerGround starts the drop here.
        if (checkShowNoti)
        {
            SoundManager.Instance.playSoundAsync(SoundManager.SoundName.boss08_Drop);
            notifiJump.SetActive(false);
            checkShowNoti = false;
            StartJumpDown();
        }
    }

    public void JumpTriggerGround()
    {
        // A dead boss does not jump.
        if (!isDied)
        {
            SoundManager.Instance.playSoundAsync(SoundManager.SoundName.boss08_Jump);
            timeCountDownDelayJumpDown = 3f;
            // The last-but-one phase jumps 1.5 times higher.
            if (currentPhase == (maxPhase - 1))
            {
                transform.position = new Vector3(transform.position.x, posYJumpMax * 1.5f, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(transform.position.x, posYJumpMax, transform.position.z);
            }
            rb2d.velocity = Vector2.zero;
            // Every Collider2D on this object is switched off so the airborne boss hits nothing.
            foreach (var c in GetComponents<Collider2D>())
            {
                c.enabled = false;
            }
            System.Random rnd = new System.Random();
            // Next excludes the upper bound, so roll is 0 to 18. Horizontal drift is (0.5 - roll/100)
            // * 7/3, which is about 1.17 for roll = 0 and about 0.75 for roll = 18.
            int roll = rnd.Next(0, 19);
            vectorMove = new Vector2((0.5f - (float)roll / 100) * 7 / 3, 0);
            // In the last-but-one phase both components are scaled by 1.5. Example with
            // speedJumpUp 0.5 and roll 0: normally about (0.58, 1.5), or about (0.88, 2.25) in
            // that phase.
            if (currentPhase == (maxPhase - 1))
            {
                rb2d.velocity = new Vector2(vectorMove.x * speedJumpUp * 1.5f , 1f * speedJumpUp * 1.5f * 3);
            }
            else
            {
                rb2d.velocity = new Vector2(vectorMove.x * speedJumpUp, 1f * speedJumpUp * 3);
            }
            if (vectorMove.x > 0)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            spine.transform.localScale = new Vector3(1, 1, 1);
            spine.AnimationState.SetAnimation(0, anim_Attack2, true);
            checkShowNoti = true;
        }
    }

    // A hit is read as its attack type and its damage.
    protected override object[] SwordHit(StopBulletCtr sword, Vector2 push)
    {
        // SetPlayerDamage must run first so playerDamage is current when it is placed in the
        // array.
        SetPlayerDamage();
        return new object[] { (int)MainCharacter.AttackType.ATTACK, playerDamage };
    }

    public override void TakeDameByPlayer(object[] _value)
    {
        // While the shield is up the hit is ignored entirely.
        if (!_isHasShield)
        {
            // Any exception in this block is swallowed, so state changed before the failure stays
            // changed.
            try
            {
                isEventAnyTimeWasShown = false;
                timePlayerTakeDamage = Time.time;
                SoundManager.Instance.playSoundAsync(SoundManager.SoundName.boss08_Hurt);
                if (isBossPlayer != true)
                {
                    isGoToUzi = false;
                    if (ManagerUIInGame.Instance.countUziOwn <= 0)
                    {
                        ManagerUIInGame.Instance._textUziBullet.gameObject.SetActive(false);
                    }
                    else
                    {
                        ManagerUIInGame.Instance._textUziBullet.gameObject.SetActive(true);
                        ManagerUIInGame.Instance._textUziBullet.text = ManagerUIInGame.Instance.countUziOwn.ToString();
                    }
                }
                // Damage needs exactly two entries, an attack type and an amount. The CHARGE check
                // below still reads _value[0] for other lengths.
                if (_value.Length == 2)
                {
                    if ((int)_value[0] == (int)MainCharacter.AttackType.ATTACK 
                        || (int)_value[0] == (int)MainCharacter.AttackType.UPATTACK
                        || (int)_value[0] == (int)MainCharacter.AttackType.DOWNATTACK
                        || (int)_value[0] == (int)MainCharacter.AttackType.CHARGE
                        || (int)_value[0] == (int)MainCharacter.AttackType.DASH)
                    {
                        Debug.Log("TakeDameByPlayer " + (int)_value[1]);
                        currentHp = currentHp - (int)_value[1];
                        SetLowHP();
                        // Example: 50 HP hit for 80 gives -30, which is set to 0. The phase event
                        // then starts, and the bars are redrawn at 0.
                        if (currentHp <= 0 && !isDied)
                        {
                            currentHp = 0;
                            LowBar.gameObject.SetActive(false);
                            StartCoroutine(StartEventPhase());
                            CheckPhaseAndSetAnimIdle();
                        }
                        LowBar.SetPercentHP(currentHp, maxHp, 2);
                        HightBar.SetPercentHP(currentHp, maxHp, 3);
                    }
                }
                // A charge stuns without setting checkRun; Update ends the stun only once a run
                // has also started.
                if ((int)_value[0] == (int)MainCharacter.AttackType.CHARGE)
                {
                    takeDameByPlayer = true;
                    isHitCharge = true;
                    currentMovementSmoothing = 0.3f;
                    spine.transform.localPosition = new Vector2(0, -0.164f);
                    spine.AnimationState.SetAnimation(0, anim_Stun1, false);
                    attack1Manager.isTakeDame = true;
                }
                // Both branches set the listener volume to 1.
                if ((int)_value[0] == (int)MainCharacter.AttackType.DOWNATTACK)
                {
                    Debug.Log("Take_Dame");
                    AudioListener.volume = 1;
                }
                else
                {
                    AudioListener.volume = 1;
                }
            }
            catch { }
        }
    }
    private void PlayAnimEndStun()
    {
        // A dead boss keeps its current animation instead of returning to the run loop.
        if (!isDied)
        {
            spine.AnimationState.SetAnimation(0, anim_Run, true);
        }
    }
}
