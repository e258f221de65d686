/*
 * Drives a flying boss through a repeating cycle. Two seconds after the player is targeted, it
 * flies to a random point inside the X/Y bounds and plays an attack animation. It then chases the
 * player and finally stuns itself. Spine animation events are routed by name to the fire, sound,
 * camera-shake and notification handlers. During a stun, one sword hit is counted at a time, and
 * each counted hit moves the boss bar. When the energy fills, the boss charges, resets the energy
 * to 0 and restarts the fly cycle. Update re-aims the body at a point above the player every
 * frame.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Boss_07 : BossBase
{
    /// <summary>
    /// Bounds, in world units, for the random point StartFlyRandom flies to; X and Y are each drawn
    /// with Random.Range between their pair.
    /// </summary>
    [SerializeField, Header("Range fly Y MAX - Min")]
    private float posYFlyMax;
    [SerializeField]
    private float posYFlyMin;
    [SerializeField]
    private float posXFlyMin;
    [SerializeField]
    private float posXFlyMax;
    [SerializeField, Header("AnimationSpine"), SpineAnimation()]
    private string anim_Attack1;
    [SerializeField, SpineAnimation()]
    private string anim_Attack2;
    [SerializeField, SpineAnimation()]
    private string anim_AttackNormal;
    [SerializeField, SpineAnimation()]
    private string anim_Idle;
    [SerializeField, SpineAnimation()]
    private string anim_Run;
    [SerializeField, SpineAnimation()]
    private string anim_Stun;
    [SerializeField, SpineAnimation()]
    private string anim_StunLoop;
    [SerializeField, SpineAnimation()]
    private string anim_StunHit;
    /// <summary>
    /// speedFlyNormal is the chase speed when the player is 5 or more units away; speedFlyRun is
    /// used closer in and also for the flight to the random point.
    /// </summary>
    [SerializeField, Header("- Speed")]
    private float speedFlyNormal;
    [SerializeField]
    private float speedFlyRun;

    /// <summary>
    /// Opened by PlayAnimStunLoop and closed by the first counted hit, so only one hit counts per
    /// opening.
    /// </summary>
    private bool takeDameByPlayer = false;
    /// <summary>
    /// Fire patterns whose x and y lists are read at the same index, in perentSetPos local space;
    /// entry 0 must exist because CallFire always reads it for smoke.
    /// </summary>
    [SerializeField]
    private List<ListVector2> posSpawFires;
    [SerializeField]
    private GameObject perentSetPos;
    /// <summary>
    /// Its children are reused as notification popups by ShowNotifi, and new ones are pooled under
    /// it.
    /// </summary>
    [SerializeField]
    private GameObject perentNotifis;

    private Vector2 posFlyTarget;
    private float posXTarget;
    /// <summary>
    /// Fire pattern used by CallFire; it starts at 0 and persists between calls, changing only on a
    /// random roll.
    /// </summary>
    private int indexListPosSpaw;

    private void Start()
    {
        StartData();
        Obj_Enemy = GetComponent<EnemyAI>();
        obj_skeletonAnimation = GetComponent<SkeletonAnimation>();
        // Animation events drive the fire, sounds and notifications, so this subscription must be
        // in place before those animations play.
        obj_skeletonAnimation.AnimationState.Event += HandleAnimationStateEvent;
        isLoractionPlayer = false;
    }

    private void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "Fire")
        {
            CallFire();
        }
        if (e.Data.Name == "Shake")
        {
            PlaySoundScream();
        }
        if (e.Data.Name == "ChargeStart" || e.Data.Name == "ChargeLoop")
        {
            PlaySoundAttack2();
        }
        if (e.Data.Name == "Rush")
        {
            PlaySoundBoom();
            _shakeCamera.ForceBoomCamera();
        }
        if (e.Data.Name == "ShowNotifi")
        {
            ShowNotifi();
        }
    }

    public override void SetTriggerPlayerTarget()
    {

        base.SetTriggerPlayerTarget();
        // The first fly cycle waits two seconds; later cycles are started by CompetedAttack2 with
        // no delay.
        StartCoroutine(FlyRandomStart(2));
    }

    // In turns: flies to a random spot of its range with its chase paused and rains fire there,
    // chases the player for a while, then stuns itself open to hits.
    private IEnumerator StartFlyRandom()
    {
        _body.isPause = true;
        posXTarget = UnityEngine.Random.Range(posXFlyMin, posXFlyMax);
        posFlyTarget = new Vector2(posXTarget, UnityEngine.Random.Range(posYFlyMin, posYFlyMax));
        // MoveTowards lands exactly on the target once it is within one step, so the exact
        // comparison ends the loop; at speed 10 and 60 fps each step is about 0.17 units.
        while ((Vector2)transform.position != posFlyTarget)
        {
            transform.position = Vector2.MoveTowards(transform.position, posFlyTarget, speedFlyRun * Time.deltaTime);
            yield return null;
        }
        PlayAnimationSpine(anim_Attack1, false, 0);
        // Two seconds for the attack animation, then three seconds of chase before the stun.
        yield return Yielders.Get(2f);
        _body.isPause = false;
        PlayAnimationSpine(anim_Run, true, 0);
        yield return Yielders.Get(3f);
        Attack3();
    }

    private IEnumerator FlyRandomStart(float timeDelay)
    {
        yield return Yielders.Get(timeDelay);
        StartCoroutine(StartFlyRandom());

    }

    private void BeforAttack1()
    {
        Attack1();
    }

    private void Attack1()
    {
        // A pooled object without ThrowRock is skipped, so the list may hold fewer than three
        // rocks.
        int numberRock = 3;
        List<GameObject> rocks = new List<GameObject>();

        for (int i = 0; i < numberRock; i++)
        {
            ThrowRock throwRock = ObjectPoolerManager.Instance.GetPooledObject("ThrowRock").GetComponent<ThrowRock>();
            if (throwRock != null)
            {
                throwRock.gameObject.SetActive(true);
                throwRock.Init(2);
                rocks.Add(throwRock.gameObject);
            }
        }
        // The rocks are marked destroyable in the same call that initialises them.
        CompetedAttack1(rocks);
        ((BodyBossController)this.mainController).OnAttack1();
    }

    private void CompetedAttack1(List<GameObject> rocks)
    {
        foreach (GameObject rock in rocks)
        {
            rock.GetComponent<ThrowRock>().isCanDestroy = true;
        }
    }

    private void Attack2()
    {
        // This also stops the fly routine, and CompetedAttack2 starts it again. The charge ends
        // the stun.
        StopAllCoroutines();
        // Cancels a stun-loop restart scheduled by PlayAnimEndStun, so the hit window cannot
        // reopen during the charge.
        CancelInvoke(nameof(PlayAnimStunLoop));
        // CompetedAttack2 runs only when the charge animation completes.
        PlayAnimationSpine(anim_Attack2, false, 1).Complete += entry => CompetedAttack2();
        SoundManager.Instance.PlaySFX("boss_04_sfx_last_hit_start", 1f);
    }

    private void PlaySoundAttack2()
    {
        SoundManager.Instance.PlaySFX("boss_04_sfx_last_hit_start");
    }

    private void PlaySoundScream()
    {
        SoundManager.Instance.PlaySFX("boss_04_sfx_scream");
    }

    private void PlaySoundBoom()
    {
        SoundManager.Instance.PlaySFX("boss_04_sfx_last_hit");
    }

    private void CompetedAttack2()
    {
        PlayAnimationSpine(anim_Idle, true, 1);
        // After the charge the energy and its bar start again from 0.
        ProfileManager.gameSetup.profile_progress.progress_boss_has_energy = 0;
        CanvasBossGame.Instance.progressBarBossHP = 0;
        // Clears any routine started meanwhile, so only one StartFlyRandom runs after the charge.
        StopAllCoroutines();
        this.StartCoroutine(this.StartFlyRandom());
        ((BodyBossController)this.mainController).OnAttack2();
    }

    private void PlayAnimStunLoop()
    {
        PlayAnimationSpine(anim_StunLoop, true, 1);
        _behaviours[0].isPause = false;
        takeDameByPlayer = true;
    }

    private void Attack3()
    {
        // Attack3 is called from inside StartFlyRandom, so that routine ends here too.
        StopAllCoroutines();
        _body.isPause = true;
        // The stun loop, and with it the hit window, opens only after the stun animation
        // completes.
        PlayAnimationSpine(anim_Stun, false, 1).Complete += entry => PlayAnimStunLoop();
        isLoractionPlayer = false;
        ((BodyBossController)this.mainController).OnAttack3();
    }

    private void ShowNotifi()
    {
        // Every visible child is hidden, and the last child that was already hidden is reused.
        // With children [shown, hidden, hidden], the first is hidden and index 2 is used.
        int indexObjNotifi = -1;
        if (perentNotifis.transform.childCount > 0)
        {
            for (int i = 0; i < perentNotifis.transform.childCount; i++)
            {
                if (!perentNotifis.transform.GetChild(i).gameObject.activeSelf)
                {
                    indexObjNotifi = i;
                }
                else
                {
                    perentNotifis.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        // With no hidden child, the new pooled child is taken to sit at index childCount, read
        // before it is added. With three visible children, all three are hidden and index 3 is
        // used.
        if (indexObjNotifi == -1)
        {
            indexObjNotifi = perentNotifis.transform.childCount;
            GameObject objNotifi = ObjectPoolerManager.Instance.GetPooledObject("NotifiController", perentNotifis.transform);
            objNotifi.GetComponent<BossNotifiController>().isLeft = true;

            // The mirror is applied only when the child is created; a reused child keeps whatever
            // scale it had.
            if (isFlipX == true)
            {
                objNotifi.GetComponent<RectTransform>().localScale = new Vector3(-1.0f, 1.0f, 1.0f);
            }
        }

        var pos = new Vector3(-0.873f, 1.209f);

        if (isFlipX == true)
        {
            pos = new Vector3(0.931f, 1.117f);

        }
        perentNotifis.gameObject.transform.GetChild(indexObjNotifi).localPosition = pos;
        perentNotifis.gameObject.transform.GetChild(indexObjNotifi).gameObject.SetActive(true);

    }

    private void CallFire()
    {
        SoundManager.Instance.PlaySFX("cameraShake_shortMedium");

        // Smoke always plays on pattern 0's points, whichever pattern is chosen below. The x and y
        // lists are read at the same index.
        for (int i = 0; i < posSpawFires[0].x.Count; i++)
        {
            PlayPsAtPosition("Ps_SmokeRocks", GetWorldPosition(perentSetPos.transform, posSpawFires[0].x[i], posSpawFires[0].y[i]), 1.5f);
        }

        // Random.Range(0, 100) gives 0 to 99, so 81 to 99 pick a new pattern (19 chances in 100);
        // otherwise the last pattern repeats.
        if (UnityEngine.Random.Range(0, 100) > 80)
        {
            indexListPosSpaw = UnityEngine.Random.Range(0, posSpawFires.Count);
        }

        for (int i = 0; i < posSpawFires[indexListPosSpaw].x.Count; i++)
        {
            // The first two points of a pattern become fires; every later point becomes a rock
            // aimed at it.
            if (i < 2)
            {
                GameObject objfire = ObjectPoolerManager.Instance.GetPooledObject("FireBoss", perentSetPos.transform);
                if (objfire != null)
                {
                    SpawnWarningController.Instance.IsWarning = false;
                    firesToEnable.Add(objfire);
                    // One invoke is made per fire. The first invoke to run enables every fire
                    // listed and clears the list, so the second finds nothing unless another
                    // CallFire has added fires since.
                    Invoke(nameof(DelayEnableFireObj), 0.5f);
                    PlayPsAtPosition("Ps_SmokeRocks", GetWorldPosition(perentSetPos.transform, posSpawFires[indexListPosSpaw].x[i], posSpawFires[indexListPosSpaw].y[i]), 1.5f);
                    // Fires use the point in perentSetPos local space, while smoke and rocks use
                    // it converted to world space.
                    objfire.transform.localPosition = new Vector2(posSpawFires[indexListPosSpaw].x[i], posSpawFires[indexListPosSpaw].y[i]);
                }
            }
            else
            {
                ThrowRock throwRockF = ObjectPoolerManager.Instance.GetPooledObject("ThrowRockStep1").GetComponent<ThrowRock>();
                if (throwRockF != null)
                {
                    throwRockF.gameObject.SetActive(true);
                    ThrowRock.InitData data = new ThrowRock.InitData();
                    data.Index = 1;
                    data.Timedele = 0.7f;
                    data.objLocationPos = GetWorldPosition(perentSetPos.transform, posSpawFires[indexListPosSpaw].x[i], posSpawFires[indexListPosSpaw].y[i]);
                    // Rolls of 21 to 99 pass, so 79 in 100 rocks show a warning.
                    if (UnityEngine.Random.Range(0, 100) > 20)
                    {
                        data.isShowWarning = true;
                    }
                    throwRockF.Init(data);
                }
            }
        }

        ((BodyBossController)this.mainController).OnFireBoss();
    }

    /// <summary>
    /// Fires are shared across CallFire calls until the next delayed enable empties the list.
    /// </summary>
    private readonly List<GameObject> firesToEnable = new List<GameObject>();

    // The fires placed half a second ago show.
    private void DelayEnableFireObj()
    {
        foreach (GameObject fire in firesToEnable)
        {
            fire.SetActive(true);
        }
        firesToEnable.Clear();
    }

    private void PlayAnimEndStun()
    {
        PlayAnimationSpine(anim_StunHit, false, 1);
        // After 0.3 s the stun loop plays again and reopens the hit window, unless Attack2 has
        // cancelled it.
        Invoke(nameof(PlayAnimStunLoop), 0.3f);
    }

    private void Update()
    {

        // Speed switches at 5 units: at 6 units the boss uses speedFlyNormal, at 4 units
        // speedFlyRun.
        float distance = Vector2.Distance(gameObject.transform.position, ObjectPlayer.transform.position);
        Vector2 chasePoint = new Vector2(ObjectPlayer.transform.position.x, ObjectPlayer.transform.position.y + 1.5f);
        _body.isPatrol = true;
        if (distance >= 5)
        {
            _body.patrolSpeed = speedFlyNormal;
        }
        else
        {
            _body.patrolSpeed = speedFlyRun;
        }
        // Start and end are the same point 1.5 units above the player, so the patrol becomes a
        // chase that is re-aimed every frame.
        _body.posStart = chasePoint;
        _body.posEnd = chasePoint;
        _body.UpdateBehavior();
    }

    // A hit is read as its attack index; the sword's is 0, the one that counts.
    protected override object[] SwordHit(StopBulletCtr sword, Vector2 push)
    {
        return new object[] { 0 };
    }

    public override void TakeDameByPlayer(params object[] _value)
    {
        if (_value != null && _value.Length > 0)
        {
            // The first value's text is parsed as an int, and text that is not an integer throws.
            int index = int.Parse(_value[0].ToString());
            if (index == 0)
            {
                if (takeDameByPlayer)
                {
                    takeDameByPlayer = false;
                    // The hit counts on the health bar, and the stun reopens after it.
                    base.TakeDameByPlayer(_value);
                    PlayAnimEndStun();
                    // The energy and the bar rise by 0.1 per counted hit, so about ten hits fill
                    // them, subject to float rounding. At 1 the energy is clamped and Attack2
                    // starts, which cancels the stun reopening just scheduled.
                    if (_currentSetup.IsBossPhanThan == true)
                    {
                        CanvasBossGame.Instance.progressBarBossHP += 0.1f;
                        ProfileManager.gameSetup.profile_progress.progress_boss_has_energy += 0.1f;
                        if (ProfileManager.gameSetup.profile_progress.progress_boss_has_energy >= 1f)
                        {
                            ProfileManager.gameSetup.profile_progress.progress_boss_has_energy = 1;
                            Attack2();
                        }
                    }
                    else
                    {
                        // Each counted hit lowers the bar by 0.1, never below 0.
                        CanvasBossGame.Instance.progressBarBossHP -= 0.1f;
                        if (CanvasBossGame.Instance.progressBarBossHP < 0)
                        {
                            CanvasBossGame.Instance.progressBarBossHP = 0;
                        }
                    }
                    // Played with 2 as the last argument, unlike the stun and charge calls, which
                    // pass 1.
                    PlayAnimationSpine(anim_StunHit, false, 2);
                }
            }
        }
    }
}
