/*
 * Drives a player's Spine skeleton: it picks the skin from the current player's entry, plays named
 * animations on track 0, and reacts to events fired inside those animations. Every play request
 * goes to track 0, so each call replaces whatever was playing, and most jump and attack calls
 * start the clip partway in by setting its track time. Animation events chain clips together, such
 * as returning to Idle or holding the double-jump loop. Update spawns run smoke on a fixed timer,
 * and CharacterState holds the animation names the calls look up.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Spine;
using Spine.Unity;
using UnityEngine;
using Event = Spine.Event;
using Random = UnityEngine.Random;

public class PlayerAnimationController : MonoBehaviour
{
    public SkeletonAnimation playerSkeleton;
    /// <summary>
    /// Name of the animation on track 0, read just before each comparison; it is null when the
    /// track is empty.
    /// </summary>
    private string currentAnimationState;
    [Header("Animation")]
    public float jumpDownAnimDuration;
    /// <summary>
    /// Seconds into JumpDown at which playback starts when the jump_loop event fires.
    /// </summary>
    public float offAirAnimDuration;
    [Header("Smoke")]
    [SerializeField] private Transform transformSpawSmoke;
    [SerializeField] private Transform transformPlayer;

    [Header("Skills effect")] 
    public GameObject hardFire;
    /// <summary>
    /// Seconds since smoke last spawned; Update counts it up and spawns again once it reaches 0.15.
    /// </summary>
    private float timeDelaySpawSmoke = 0f;
    private List<string> animEndSword;
    // Start is called before the first frame update

    private void Start()
    {
        SetSkinPlayer();
    }
    private void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so re-enabling the object never attaches the
        // handler twice and runs each event's response twice.
        playerSkeleton.AnimationState.Event += HandleAnimationStateEvent;
    }
    private void OnDisable()
    {
         playerSkeleton.AnimationState.Event -= HandleAnimationStateEvent;

    }
    private void HandleAnimationStateEvent (TrackEntry trackEntry, Event e) {
        string eventName = e.Data.Name;
        // An "end" event hands control back to looping Idle, and returning skips the later checks.
        if(eventName=="end")
        {
            SetAnimation(CharacterState.Idle,true);
            return;
        }
        // Both double-jump rises settle into the same looping pose, which holds until another call
        // replaces it.
        if(eventName=="end_jump_up2"||eventName=="end_jump_up3")
        {
            SetAnimation(CharacterState.JumpUp2_loop,true);
            return;
        }
        if (eventName == "end_push")
        {
            // (1,3)*50 gives (50,150), pushing the body up and away as a force rather than an
            // impulse; with no return here, the later checks still run but cannot match this name.
            this.transform.GetComponent<Rigidbody2D>().AddForce(new Vector2(1,3)*50,ForceMode2D.Force);
        }
        if (eventName == "jump_start")
        {
            // JumpDown starts 1 second in, while jump_loop below uses the inspector offset
            // instead.
            SetAnimation(CharacterState.JumpDown, false,1f);
        }
        if (eventName == "jump_loop")
        {
            SetAnimation(CharacterState.JumpDown, false, offAirAnimDuration);

        }
    }
    public void SetSkinPlayer()
    {
        // The skin name is the unlockID of the current player's listSkinPlayer entry; if no
        // skeleton skin has that name, the existing skin stays.
        var skelSkinName = AppController.Instance.constData.listSkinPlayer[GameController.instance.currentPlayerId].unlockID;
        var skeleton = playerSkeleton.Skeleton;
        var skins = skeleton.Data.Skins;
        foreach(var skin in skins)
        {
            if(skin.Name==skelSkinName)
                playerSkeleton.skeleton.SetSkin(skin);
        }
        // Resetting the slots makes the new skin's attachments show in place of those left from
        // the previous skin.
        playerSkeleton.skeleton.SetSlotsToSetupPose();
    }
    public void SetSkinPlayerEnableSkill()
    {

        var skelSkinName = AppController.Instance.constData.listSkinPlayer[GameController.instance.currentPlayerId].unlockID;
        var skeleton = playerSkeleton.Skeleton;
        var skins = skeleton.Data.Skins;
        foreach (var skin in skins)
        {
            if (skin.Name == skelSkinName)
                playerSkeleton.skeleton.SetSkin(skin);
        }
       
        playerSkeleton.skeleton.SetSlotsToSetupPose();
    }

    public void SetSkllPlayer(int idSkill)
    {
        // Spine's SetSkin by name throws when no skin matches the skill's ItemId.
        playerSkeleton.skeleton.SetSkin(AppController.Instance.constData.listSkillSO[idSkill].ItemId);
        playerSkeleton.skeleton.SetSlotsToSetupPose();
    }


    public void PushFromWall()
    {
        // Push starts 1.35 seconds in, the same offset SetAnimationEndAttack uses.
        SetAnimation(CharacterState.Push,false,1.35f);
    }
    public void SetAnimation(string name, bool loop, float time = 1f, System.Action _callBack = null)
    {
        Spine.TrackEntry trackEntry;
        trackEntry = playerSkeleton.state.SetAnimation(0, name, loop);
        trackEntry.TimeScale = 1;
        // TrackTime is in seconds, so the default of 1 skips the first second; callers pass 0 to
        // play from the start.
        trackEntry.TrackTime = time;
        // For a looping animation, Complete fires at the end of every loop, so the callback runs
        // repeatedly; for a one-shot clip it runs once.
        trackEntry.Complete += delegate (Spine.TrackEntry entry)
        {
            _callBack?.Invoke();
        };
    }
    public void SetAnimationWithLoop(string name, bool loop, float time = 1f)
    {
        var trackEntry = playerSkeleton.AnimationState.SetAnimation(0, name, loop);
        trackEntry.TimeScale = 1;
        trackEntry.TrackTime = time;
    }
    /// <summary>
    /// Plays the state from its start unless it is the one already playing, so a state asked for
    /// on every step keeps running.
    /// </summary>
    public void SetAnimationState(string name, bool loop)
    {
        // An empty track leaves the name null, which forces the requested state to play.
        currentAnimationState = playerSkeleton.AnimationState.GetCurrent(0)?.Animation.Name;
        if (currentAnimationState != name)
        {
            SetAnimation(name, loop, 0f);
        }
    }

    public void SetJumpAnimation(bool jump)
    {
        // true plays Jump_up once; false returns to Idle, looping; both play from the first frame.
        SetAnimation(jump ? CharacterState.JumpUp : CharacterState.Idle, !jump, 0f);
    }

    public void SetDoubleJumpAnimation(bool doubleJump)
    {
        currentAnimationState = playerSkeleton.AnimationState.GetCurrent(0)?.Animation.Name;
        if (doubleJump)
        {
            SetAnimation(CharacterState.JumpUp2, false, 0f);
        }
        else if (currentAnimationState == CharacterState.JumpUp2 || currentAnimationState == CharacterState.JumpUp2_loop)
        {
            SetAnimation(CharacterState.Idle, true, 0f);
        }
    }

    public void SetJumpDownAnimation(bool jumpDown)
    {
        SetAnimation(jumpDown ? CharacterState.JumpDown : CharacterState.Idle, !jumpDown, 0f);
    }

    public void SetDeadAnimation()
    {
        SetAnimation(CharacterState.Die, false, 0f);
    }

    public void SpawSmokeRun()
    {
        timeDelaySpawSmoke = 0f;
        GameController.instance.SetSmokeRun();
    }
    // Update is called once per frame
    void Update()
    {
        // At 60 frames per second deltaTime is about 0.0167, so smoke spawns roughly every 9 or 10
        // frames; SpawSmokeRun spawns at once and restarts the count.
        if (timeDelaySpawSmoke < 0.15f)
        {
            timeDelaySpawSmoke += Time.deltaTime;
        }
        else { GameController.instance.SetSmokeRun(); timeDelaySpawSmoke = 0f; }
    }
    public float GetTimeDurationAnimation(string name)
    {
        // Returns 1.5 times the clip length, so a 2-second animation gives 3; FindAnimation
        // returns null for an unknown name, so this call then throws.
        return playerSkeleton.Skeleton.Data.FindAnimation(name).Duration*1.5f;
    } 
    public void SetAnimationAttack(string name, System.Action _callBack)
    {
        var trackEntry = playerSkeleton.AnimationState.SetAnimation(0, name, false);
        trackEntry.TimeScale = 1;
        trackEntry.TrackTime =1f;
        trackEntry.Complete += delegate (Spine.TrackEntry entry)
        {
            _callBack?.Invoke();
        };
    }
    public void SetAnimationEndAttack(string name, float scale = 1, Action _callBack = null)
    {
        var trackEntry = playerSkeleton.AnimationState.SetAnimation(0, name, false);
        // scale multiplies playback speed: a value of 2 plays twice as fast and brings the
        // callback sooner.
        trackEntry.TimeScale = scale;
        trackEntry.TrackTime = 1.35f;
        trackEntry.Complete += delegate (Spine.TrackEntry entry)
        {
            _callBack?.Invoke(); ;
        };
    }
    
}
/// <summary>
/// Each name here must exactly match an animation in the skeleton data, because Spine's
/// SetAnimation by name throws when none does.
/// </summary>
public class CharacterState
{
    public static string Idle = "Idle";
    public static string Idle_Sword = "Idle_sword";
    public static string Run = "Run";
    public static string JumpUp = "Jump_up";
    public static string JumpDown = "start_jump_down";
    public static string JumpDown_Sword_end = "start_jump_down_sword_free";
    public static string Jump_Attack = "jump_attack_sword_end";
    public static string AirOn = "AirOn";
    public static string AirOff = "AirOff";
    public static string Die = "Die";
    public static string Push = "Push";
    public static string Push2 = "Push2";
    public static string Win = "Win";
    public static string[] Doors = { "Door_open_down", "Door_open_fok" };
    public static string Attack_End = "Attack_End";
    public static string Attack_End_Run = "Attack_End_run";
    public static string Run_Sword = "Run_sword";
    public static string PickUpSword = "PickUp_Sword";
    public static string Jump = "Jump_Left";
    public static string RunSword = "Run_sword";
    public static string Lose = "Die_swordless";
    public static string WinSword = "Win_sword";
    public static string[] PlayerAttack = new string[]{
        "Attack/Attack_sword1",
        "Attack/Attack_sword2",
        "Attack/Attack_sword3"

    };
    public static string PlayerAttackNormal = "End_Attack";

    public static string[] EnemyAttack = new string[]
    {
        "Attack_end1",
        "Attack_end2",
        "Attack_end3"
    };
    public static string[] BossAttack = new string[]{
        "Attack_end2",
        "Attack_end3"
};
    public static string EnemyWinSword = "Win_sword";

    public static string JumpUp2 = "Attack/Jump_up2";
    public static string JumpUp3 = "Attack/Jump_up3";

    public static string JumpUp2_down = "Attack/Jump_up2_down";
    public static string JumpUp3_down = "Attack/Jump_up3_down";

    public static string JumpUp2_loop = "Attack/Jump_up2_loop";

    public static string Sword_Show = "Sword_shoow";
}
