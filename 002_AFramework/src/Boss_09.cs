/*
 * Drives a flying boss through a repeating attack round. After a two-second delay the boss flies
 * to a random point, or to a height just above the player once it has been hit. It then fires a
 * bolt with the Attack1 animation, flies to a point four units beside the player and loops the
 * Attack2 animation. The Spine event "Attack3" raised during that loop starts one of three random
 * lightning patterns, each spawning a warning hitbox and then a beam from transSpawFire. DOTween
 * moves on moveTF, Spine Complete callbacks, coroutines and timed Invoke calls chain the stages,
 * and the isAttack3 flag keeps a round to one pattern.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;
using Color = UnityEngine.Color;
using AnimationState = Spine.AnimationState;
using Random = UnityEngine.Random;

public class Boss_09 : BossBase
{
    /// <summary>
    /// BeforAttack1 draws each round's start point from these ranges: x always from posXFlyMin to
    /// posXFlyMax, and y from posYFlyMin to posYFlyMax only until the boss has been hit.
    /// </summary>
    [SerializeField, Header("Position to fly")]
    private float posYFlyMax;
    [SerializeField]
    private float posYFlyMin;
    [SerializeField]
    private float posXFlyMin;
    [SerializeField]
    private float posXFlyMax;
    
    [Header("Animation Spine")]
    [SpineAnimation]
    [SerializeField] private string anim_Attack1;
    [SpineAnimation]
    [SerializeField] private string anim_Attack2;
    [SpineAnimation]
    [SerializeField] private string anim_AttackNormal;
    [SpineAnimation]
    [SerializeField] private string anim_Idle;
    [SpineAnimation]
    [SerializeField] private string anim_Run;
    [SpineAnimation]
    [SerializeField] private string anim_Stun;
    [SpineAnimation]
    [SerializeField] private string anim_Stun1;
    [SpineAnimation]
    [SerializeField] private string anim_Stun2;
    [SpineAnimation]
    [SerializeField] private string anim_StunLoop;
    [SpineAnimation]
    [SerializeField] private string anim_StunHit;
    
    [Header("Speed Fly")]
    [SerializeField]
    private float speedFlyNormal;
    /// <summary>
    /// Used as a speed, not a duration: every DOMove in this class is SetSpeedBased, so this value
    /// is in units per second and flight time grows with distance.
    /// </summary>
    [SerializeField]
    private float speedFlyRun;
    
    /// <summary>
    /// Origin of every bolt and beam. The lightning patterns move and rotate it in local space, and
    /// Attack1 zeroes it again before firing.
    /// </summary>
    [SerializeField, Header("Lightning Attack 1")]
    private Transform transSpawFire;
    
    [SerializeField]
    private LightningFire lightningFire;

    /// <summary>
    /// Height of the current flight target, recomputed before each move.
    /// </summary>
    private float posYGround;
    /// <summary>
    /// Set on the first hit and never cleared in this class, so every later round starts 3.5 units
    /// above the player instead of at a random height.
    /// </summary>
    private bool takeDameByPlayer;
    
    [SerializeField, Header("Pos enemy should be spaw")]
    private GameObject[] ObjEnemy;
    [SerializeField]
    private Transform transSpawEnemy1;
    [SerializeField]
    private Transform transSpawEnemy2;
    
    [SerializeField, Header("Spine Notification")]
    private GameObject noti1;
    [SerializeField, Header("Time delay spaw VFX Attack 3")]
    private GameObject noti2;

    [SerializeField]
    private float timeDelaySpawVFXAttack3;
    
    /// <summary>
    /// Reused flight target; its x and y are set just before each DOMove.
    /// </summary>
    private Vector2 posFlyTarget;
    private float posXTarget;
    private int numberAttack1;
    
    private GameObject enemy1;
    private GameObject enemy2;
    
    /// <summary>
    /// Counter that picks which warning prefab a pattern spawns: values 0 to 3 are used as they
    /// are, and 4 or more wrap to 0. Attack3 resets it and each pattern's coroutine advances it
    /// once.
    /// </summary>
    private int indexSpawVFXAttack3 = 0;
    
    private List<int> listSpaw;
    
    private void Start()
    {
        StartData();
        // Spine raises this for keyed timeline events of the playing animations; the handler only
        // acts on one event name.
        skeletonAnimation.AnimationState.Event += HandleAnimationStateEvent;
        listSpaw = new List<int>();
        // The fight starts two seconds in, wherever the player stands.
        StartCoroutine(FlyRandomStart(2f));
    }

    void HandleAnimationStateEvent (TrackEntry trackEntry, Spine.Event e) {
        
        // Events are matched by name; any other name falls through and does nothing.
        switch (e.Data.Name)
        {
            case "Attack3":
                // One pattern a round: the looping Attack2 fires this event each loop.
                if (!isAttack3)
                {
                    isAttack3 = true;
                    // Attack3 schedules EndAttack3 and, through it, CompetedAttack2, the only
                    // place the flag is cleared.
                    Attack3();
                }
                break;
        }
    }
    
    private IEnumerator FlyRandomStart(float timeDelay)
    {
        // WaitForSeconds runs on scaled time, so a lowered Time.timeScale also delays the start.
        yield return new WaitForSeconds(timeDelay);
        SetTriggerPlayerTarget();
    }
    
    public override void SetTriggerPlayerTarget()
    {
        // Started once: the player entering the range later does not start a second round.
        if (isStarted)
        {
            return;
        }
        isStarted = true;
        playerTargeted = true;
        base.SetTriggerPlayerTarget();
        // Faces the player: FlipX is true when the player's x is greater than the boss's, false
        // when equal or less.
        skeletonAnimation.skeleton.FlipX = GameContext.Instance.playerController.transform.position.x >
                                           this.transform.position.x;
        // Starts the first round; every later round is started by CompetedAttack2.
        BeforAttack1();

    }

    private void BeforAttack1()
    {
        posXTarget = Random.Range(posXFlyMin, posXFlyMax);
        if (takeDameByPlayer)
        {
            // After a hit the height follows the player: with the player at y 2, the boss flies to
            // y 5.5.
            posYGround = GameContext.Instance.playerController.transform.position.y + 3.5f;
        }
        else
        {
            posYGround = Random.Range(posYFlyMin, posYFlyMax);
        }
        posFlyTarget.x = posXTarget;
        posFlyTarget.y = posYGround;
        // Attack1 runs only when this move completes; a tween killed before then never reaches it.
        moveTF.DOMove(posFlyTarget, speedFlyRun).SetSpeedBased(true).OnComplete(() => { Attack1(); });
    }
    
    // A bolt from the spawn point while the attack plays; when it ends, the boss flies beside the
    // player.
    private void Attack1()
    {
        numberAttack1++;
        // The lightning patterns leave transSpawFire rotated and offset; zeroing both puts the
        // bolt back at the spawn point's rest pose.
        transSpawFire.localEulerAngles = Vector3.zero;
        transSpawFire.localPosition = Vector3.zero;
        // Spawned in world space with no parent, so the bolt does not follow the boss; the
        // callback passed to Init destroys it.
        LightningFire bolt = Instantiate(lightningFire, transSpawFire.position, Quaternion.identity);
        bolt.Init(1, () => { Destroy(bolt.gameObject); }, bolt.transform.position.x - 0.5f, 1, bolt.transform.position.y, 0, 1f,
            skeletonAnimation.skeleton.FlipX, false);
        // Track 0 holds the attack animations. Complete on this non-looping entry fires once when
        // it ends, which moves the round on to CompetedAttack1.
        skeletonAnimation.AnimationState.SetAnimation(0, anim_Attack1, false).Complete += entry => CompetedAttack1();
    }
    
    private void CompetedAttack1()
    {
        // A player at exactly the boss's x counts as being to the right, giving FlipX true.
        if (GameContext.Instance.playerController.transform.position.x < transform.position.x)
            skeletonAnimation.skeleton.FlipX = false;
        else
            skeletonAnimation.skeleton.FlipX = true;
        
        // Stops any tween still running on moveTF, such as an unfinished hop, so two moves do not
        // fight over the position.
        moveTF.DOKill();
        posYGround = GameContext.Instance.playerController.transform.position.y + 5;
        if (takeDameByPlayer)
        {
            // Target is four units past the player on the side FlipX points to: boss at x 0 and
            // player at x 6 give FlipX true and a target x of 10.
            posFlyTarget.x = GameContext.Instance.playerController.transform.position.x + (skeletonAnimation.skeleton.FlipX ? 4f : -4f);
        }
        else
        {
            posFlyTarget.x = GameContext.Instance.playerController.transform.position.x + (skeletonAnimation.skeleton.FlipX ? 4f : -4f);
        }
        posFlyTarget.y = posYGround;
        
        moveTF.DOMove(posFlyTarget, speedFlyRun).SetSpeedBased(true).OnComplete(() =>
        {
            // On arrival the boss turns to the player and loops Attack2, then hops to local y 10
            // in 0.2 s and back to local y 0 in 0.3 s.
            CheckAttack2();
            
                moveTF.DOLocalJump(new Vector2(transform.localPosition.x, 10), 0.5f, 1, 0.2f)
                    .OnComplete(() => { moveTF.DOLocalJump(new Vector2(transform.localPosition.x, 0), 1f, 1, 0.3f); });
        });
    }
    
    private void CheckAttack2()
    {
        if (GameContext.Instance.playerController.transform.position.x < transform.position.x)
            skeletonAnimation.skeleton.FlipX = false;
        else
            skeletonAnimation.skeleton.FlipX = true;
        
        // Looping on track 0, Attack2 keeps raising its "Attack3" event until another animation
        // replaces it on that track, as Attack1 does when the next round fires.
        skeletonAnimation.AnimationState.SetAnimation(0, anim_Attack2, true);
    }
    
    private void Attack2()
    {
    }
    
    // After the round's pattern the boss starts over from a random spot.
    private void CompetedAttack2()
    {
        // Clearing the flag here lets a later Attack2 loop start a new pattern.
        isAttack3 = false;
        BeforAttack1();
    }

    private void Attack3()
    {
        // Each pattern's coroutine reads the counter before its first yield, so after this reset
        // the pattern running now reads 0.
        indexSpawVFXAttack3 = 0;
        
        // The integer overload excludes the upper bound, so this yields 0, 1 or 2, one value per
        // pattern.
        int randomType = Random.Range(0, 3);
        
        Debug.LogError("ATTACK3 : TYPE " + randomType);
        
        switch (randomType)
        {
            case 0 :
                StartCoroutine(SpawLightningType1());
                break;
            case 1 :
                StartCoroutine(SpawLightningType2());
                break;
            default:
                StartCoroutine(SpawLightningType3());
                break;
        }
        // The longest pattern's beam is over by then.
        Invoke(nameof(EndAttack3), 2.5f);
    }

    private void SpawLightningAttack3()
    {
        // The float overload includes both ends, so each beam gets a value from 1.25 to 1.99 in
        // the slot where Attack1 passes 1.
        float randomTime = Random.Range(1.25f, 1.99f);
        // Created as a child of transSpawFire so the pattern's offset and rotation place it.
        LightningFire beam = Instantiate(lightningFire, transSpawFire);
        
        // World rotation, not local: the beam is set to z 270 when FlipX is true and 90 otherwise,
        // whichever way transSpawFire is turned.
        beam.transform.eulerAngles = new Vector3(0, 0, skeletonAnimation.skeleton.FlipX ? 270 : 90);
        // Five units along transSpawFire's local y, so the pattern's offset and rotation decide
        // where the beam starts.
        beam.transform.localPosition = new Vector3(0, 5, 0);
        // SetParent keeps the world position by default, so the beam stays where it spawned while
        // the boss hops; Init below reads localPosition after this, relative to frontEffect.
        beam.transform.SetParent(GameContext.frontEffect);
        beam.Init(1, () => { Destroy(beam.gameObject); },
            beam.transform.localPosition.x - 0.5f,  5, beam.transform.localPosition.y + 8f, 0, randomTime,
            skeletonAnimation.skeleton.FlipX,true);
        
        // Speed-based with 10f / 2 = 5 as the speed: the boss hops to local y 5 and then back to
        // 0, each leg taking as long as its distance needs.
        moveTF.DOLocalJump(new Vector2(transform.localPosition.x , 5), 3, 1, 10f / 2).SetSpeedBased(true).OnComplete(() =>
        {
            moveTF.DOLocalJump(new Vector2(transform.localPosition.x , 0), 5, 1, 5f).SetSpeedBased(true);
        });
    }

    private void PlayAnimStunLoop()
    {
    }
    
    private void  SpawEnemyInAttack2()
    {
    }
    
    private GameObject SpawEnemy(int indexRandom,Vector3 pos,int indexSpaw)
    {
         return null;
    }
    
    private void SetDelayShowNoti1()   {  noti1.SetActive(false);   }
    private void SetDelayShowNoti2()  {    noti2.SetActive(false);  }

    private void PlayAnimEndStun()
    {
    }
    
    private void Update()
    {
    }
    
    // A hit counts on the health bar (the boss is defeated at zero) and plays the hit on its own
    // track, over the attack.
    public override void TakeDameByPlayer(object[] _value)
    {
        base.TakeDameByPlayer(_value);
        takeDameByPlayer = true;
        skeletonAnimation.AnimationState.SetAnimation(1, anim_StunHit, false);
    }
    
    private IEnumerator SpawLightningType1()
    {
        // The warnings shrink over a second, then the beam fires.
        // Range(1, 3) gives 1 or 2, so each diagonal side is picked about half the time. The two
        // sides mirror each other: 300 against 60 degrees, and x of +10 against -10.
        int randomRotate = Random.Range(1, 3);
        Vector2 centerBeam;
        Vector2 scaleHitbox;
        
        switch (randomRotate)
        {
            case 1:
                transSpawFire.localEulerAngles = new Vector3(0, 0, 300);
                transSpawFire.localPosition = new Vector3(10, 12, 0);
                centerBeam = new Vector2(0, 19);
                scaleHitbox = new Vector2(14, 2f);
                break;
            default:
                transSpawFire.localEulerAngles = new Vector3(0, 0, 60);
                transSpawFire.localPosition = new Vector3(-10, 12, 0);
                centerBeam = new Vector2(0, 19);
                scaleHitbox = new Vector2(14, 2f);
                break;
        }

        // The warning sound plays as the hitbox appears, one second before the beam.
        SoundManager.Instance.PlaySound(SOUNDCLIP.BOSS_9_LINE_WARNING);
        GameObject damageHitbox;
        // Maps the counter to a prefab slot: 0 uses entry 0, 1 uses 10, 2 uses 11 and 3 uses 12.
        int index = indexSpawVFXAttack3 >= 4 ? 0 :  indexSpawVFXAttack3;
        indexSpawVFXAttack3++;

        switch (index)
        {
            case 0:
                // Instantiated at a world position, so centerBeam is a world point; SetParent
                // keeps it there, and the scale set next is in the new parent's space.
                damageHitbox = Instantiate(ListPrefabDamageHitbox[0], centerBeam, Quaternion.identity);
                damageHitbox.transform.SetParent(GameContext.Instance.vFXGround.transform);
                damageHitbox.transform.localScale = scaleHitbox;
                // 10 / 10 is integer division and equals 1, the same length as the wait before the
                // beam.
                damageHitbox.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                {
                    Destroy(damageHitbox);
                });
                break;
            case 1:
                damageHitbox = Instantiate(ListPrefabDamageHitbox[10], centerBeam, Quaternion.identity);
                damageHitbox.transform.SetParent(GameContext.Instance.vFXGround.transform);
                damageHitbox.transform.localScale = scaleHitbox;
                damageHitbox.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                {
                    Destroy(damageHitbox);
                });
                break;
            case 2:
                damageHitbox = Instantiate(ListPrefabDamageHitbox[11], centerBeam, Quaternion.identity);
                damageHitbox.transform.SetParent(GameContext.Instance.vFXGround.transform);
                damageHitbox.transform.localScale = scaleHitbox;
                damageHitbox.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                {
                    Destroy(damageHitbox);
                });
                break;
            case 3:
                damageHitbox = Instantiate(ListPrefabDamageHitbox[12], centerBeam, Quaternion.identity);
                damageHitbox.transform.SetParent(GameContext.Instance.vFXGround.transform);
                damageHitbox.transform.localScale = scaleHitbox;
                damageHitbox.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                {
                    Destroy(damageHitbox);
                });
                break;
        }
        yield return new WaitForSeconds(1f);
        SpawLightningAttack3();
    }
    
    private IEnumerator SpawLightningType2()
    {
        // Two mirrored sides at height 2: case 1 puts the origin at local x 10 with no rotation,
        // the other at x -10 turned 180 degrees.
        int randomRotate = Random.Range(1, 3);
        Vector2 centerBeam;
        Vector2 scaleHitbox;
        switch (randomRotate)
        {
            case 1:
                transSpawFire.localEulerAngles = new Vector3(0, 0, 0);
                transSpawFire.localPosition = new Vector3(10, 2, 0);
                centerBeam = new Vector2(0, 14);
                scaleHitbox = new Vector2(14, 2f);

                // Sound and hitbox come before the wait, so the warning shows for the full delay
                // before the beam.
                SoundManager.Instance.PlaySound(SOUNDCLIP.WARNING_LASER_HORIZION_WARNING);
                GameObject damageHitbox;
                // Same counter mapping as the other patterns, here to slots 7, 8 and 9, with 2 and
                // 3 sharing slot 9.
                int index = indexSpawVFXAttack3 >= 4 ? 0 :  indexSpawVFXAttack3;
                indexSpawVFXAttack3++;
        
                switch (index)
                {
                    case 0:
                        damageHitbox = Instantiate(ListPrefabDamageHitbox[7], centerBeam, Quaternion.identity);
                        // On this side the warning is placed under vFXSky; the other side uses
                        // vFXGround.
                        damageHitbox.transform.SetParent(GameContext.vFXSky);
                        damageHitbox.transform.localScale = scaleHitbox;
                        // Shrinks to zero over 1 s, so it is gone 0.25 s before the beam fires.
                        damageHitbox.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                        {
                            Destroy(damageHitbox);
                        });
                        break;
                    case 1:
                        damageHitbox = Instantiate(ListPrefabDamageHitbox[8], centerBeam, Quaternion.identity);
                        damageHitbox.transform.SetParent(GameContext.vFXSky);
                        damageHitbox.transform.localScale = scaleHitbox;
                        damageHitbox.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                        {
                            Destroy(damageHitbox);
                        });
                        break;
                    case 2:
                    case 3:
                        damageHitbox = Instantiate(ListPrefabDamageHitbox[9], centerBeam, Quaternion.identity);
                        damageHitbox.transform.SetParent(GameContext.vFXSky);
                        damageHitbox.transform.localScale = scaleHitbox;
                        damageHitbox.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                        {
                            Destroy(damageHitbox);
                        });
                        break;
                }

                break;
            default:
                transSpawFire.localEulerAngles = new Vector3(0, 0, 180);
                transSpawFire.localPosition = new Vector3(-10, 2, 0);
                centerBeam = new Vector2(0, 14);
                scaleHitbox = new Vector2(14, 2f);
                
                SoundManager.Instance.PlaySound(SOUNDCLIP.WARNING_LASER_HORIZION_WARNING);
                GameObject damageHitbox2;
                int index2 = indexSpawVFXAttack3 >= 4 ? 0 :  indexSpawVFXAttack3;
                indexSpawVFXAttack3++;
        
                switch (index2)
                {
                    case 0:
                        damageHitbox2 = Instantiate(ListPrefabDamageHitbox[7], centerBeam, Quaternion.identity);
                        damageHitbox2.transform.SetParent(GameContext.Instance.vFXGround.transform);
                        damageHitbox2.transform.localScale = scaleHitbox;
                        damageHitbox2.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                        {
                            Destroy(damageHitbox2);
                        });
                        break;
                    case 1:
                        damageHitbox2 = Instantiate(ListPrefabDamageHitbox[8], centerBeam, Quaternion.identity);
                        damageHitbox2.transform.SetParent(GameContext.Instance.vFXGround.transform);
                        damageHitbox2.transform.localScale = scaleHitbox;
                        damageHitbox2.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                        {
                            Destroy(damageHitbox2);
                        });
                        break;
                    case 2:
                    case 3:
                        damageHitbox2 = Instantiate(ListPrefabDamageHitbox[9], centerBeam, Quaternion.identity);
                        damageHitbox2.transform.SetParent(GameContext.Instance.vFXGround.transform);
                        damageHitbox2.transform.localScale = scaleHitbox;
                        damageHitbox2.transform.DOScale(Vector3.zero, 10 / 10).OnComplete(() =>
                        {
                            Destroy(damageHitbox2);
                        });
                        break;
                }

                break;
        }
        
        // The beam fires 1.25 s after the warning is spawned.
        yield return new WaitForSeconds(1.25f);
        SpawLightningAttack3();
    }
    
    private IEnumerator SpawLightningType3()
    {
        // Mirrored diagonals: 45 degrees from local (5, 6), or 315 degrees from (-5, 6).
        int randomRotate = Random.Range(1, 3);
        
        switch (randomRotate)
        {
            case 1:
                transSpawFire.localEulerAngles = new Vector3(0, 0, 45);
                transSpawFire.localPosition = new Vector3(5, 6, 0);

                SoundManager.Instance.PlaySound(SOUNDCLIP.WARNING_LASER_HORIZION_WARNING);
                
                GameObject damageHitbox;
                int index = indexSpawVFXAttack3 >= 4 ? 0 :  indexSpawVFXAttack3;
                indexSpawVFXAttack3++;
        
                switch (index)
                {
                    case 0:
                        // Placed where the player stands at this moment; nothing moves it
                        // afterwards, so it does not follow the player.
                        damageHitbox = Instantiate(ListPrefabDamageHitbox[1], GameContext.Instance.playerController.TF.position, Quaternion.identity);
                        damageHitbox.transform.SetParent(GameContext.vFXSky);
                        // Unlike the other patterns, the beam fires inside this switch: after 0.45
                        // s here, and the marker is destroyed 0.8 s later, 1.25 s after it
                        // appeared.
                        yield return new WaitForSeconds(0.45f);
                        SpawLightningAttack3();
                        Debug.LogError("1111");
                        yield return new WaitForSeconds(0.8f);
                        Destroy(damageHitbox);
                        break;
                    case 1:
                        damageHitbox = Instantiate(ListPrefabDamageHitbox[2], GameContext.Instance.playerController.TF.position, Quaternion.identity);
                        damageHitbox.transform.SetParent(GameContext.vFXSky);
                        // In this case the beam fires at once, with no delay after the marker
                        // appears.
                        SpawLightningAttack3();
                        Debug.LogError("2222");
                        yield return new WaitForSeconds(0.8f);
                        Destroy(damageHitbox);
                        break;
                    case 2:
                    case 3:
                        // Counter values 2 and 3 share slot 4; the beam comes after 0.5 s and the
                        // marker is gone 1.2 s after spawning.
                        damageHitbox = Instantiate(ListPrefabDamageHitbox[4], GameContext.Instance.playerController.TF.position, Quaternion.identity);
                        damageHitbox.transform.SetParent(GameContext.vFXSky);
                        yield return new WaitForSeconds(0.5f);
                        SpawLightningAttack3();
                       
                        yield return new WaitForSeconds(0.7f);
                        Destroy(damageHitbox);
                        break;
                }
                    
                break;
            default:
                transSpawFire.localEulerAngles = new Vector3(0, 0, 315);
                transSpawFire.localPosition = new Vector3(-5, 6, 0);

                SoundManager.Instance.PlaySound(SOUNDCLIP.WARNING_LASER_HORIZION_WARNING);
                
                GameObject damageHitbox2;
                int index2 = indexSpawVFXAttack3 >= 4 ? 0 :  indexSpawVFXAttack3;
                indexSpawVFXAttack3++;
        
                switch (index2)
                {
                    case 0:
                        // This side parents to vFXGround and uses its own waits, giving marker
                        // lifetimes of 1.3, 1.3 and 1.2 s for the three slots.
                        damageHitbox2 = Instantiate(ListPrefabDamageHitbox[1], GameContext.Instance.playerController.TF.position, Quaternion.identity);
                        damageHitbox2.transform.SetParent(GameContext.Instance.vFXGround.transform);
                        yield return new WaitForSeconds(0.45f);
                        SpawLightningAttack3();
                        yield return new WaitForSeconds(0.85f);
                        Destroy(damageHitbox2);
                        break;
                    case 1:
                        damageHitbox2 = Instantiate(ListPrefabDamageHitbox[2], GameContext.Instance.playerController.TF.position, Quaternion.identity);
                        damageHitbox2.transform.SetParent(GameContext.Instance.vFXGround.transform);
                        yield return new WaitForSeconds(0.4f);
                        SpawLightningAttack3();
                        yield return new WaitForSeconds(0.9f);
                        Destroy(damageHitbox2);
                        break;
                    case 2:
                    case 3:
                        damageHitbox2 = Instantiate(ListPrefabDamageHitbox[4], GameContext.Instance.playerController.TF.position, Quaternion.identity);
                        damageHitbox2.transform.SetParent(GameContext.Instance.vFXGround.transform);
                        yield return new WaitForSeconds(0.45f);
                        SpawLightningAttack3();
                        yield return new WaitForSeconds(0.75f);
                        Destroy(damageHitbox2);
                        break;
                }
                break;
        }
    }
    
    private void EndAttack3()
    {
        // Resumes the Attack2 loop; while isAttack3 is still set, its "Attack3" events are
        // ignored.
        CheckAttack2();
        
        moveTF.DOLocalJump(new Vector2(transform.localPosition.x, 10), 0.5f, 1, 0.2f)
            .OnComplete(() => { moveTF.DOLocalJump(new Vector2(transform.localPosition.x, 0), 1f, 1, 0.3f); });
        // Invoke finds the method by name, so renaming CompetedAttack2 needs nameof to stay in
        // step, which it does here.
        Invoke(nameof(CompetedAttack2), 1f);
    }

    /// <summary>
    /// Guards SetTriggerPlayerTarget so the round loop starts only once.
    /// </summary>
    private bool isStarted;

    /// <summary>
    /// True from the first handled "Attack3" event of a round until CompetedAttack2; keeps each
    /// round to one pattern.
    /// </summary>
    private bool isAttack3;
}
