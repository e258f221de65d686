using Spine;
using Spine.Unity;
using UnityEngine;

public class Boss_02 : BossBase
{
    [SerializeField][Header("Transform")] private Transform transStart;
    [SerializeField] private Transform transEnd;

    /// <summary>
    /// These names are chosen from the skeleton's animation list in the Inspector, and each one
    /// must still exist in the Spine data to be played.
    /// </summary>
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

    private bool moveNomal;
    private bool moveRun;
    private bool moveToEnd;
    private bool takeDameByPlayer;

    [SerializeField] [Header("Object")] private GameObject noti1;
    [SerializeField] private GameObject noti2;

    private int countAttack;

    private float posXTarget;

    private GameObject enemy1;
    private GameObject enemy2;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// FixedUpdate runs on the fixed physics timestep, so Rigidbody2D forces applied here do not
    /// scale with frame rate.
    /// </summary>
    void FixedUpdate()
    {
        
    }

    public override void SetTriggerPlayerTarget()
    {
        
    }

    void CheckFlip()
    {
        
    }

    void StartScream()
    {
        
    }

    void CompletedScream()
    {
        
    }

    /// <summary>
    /// Its signature matches Spine's AnimationState event delegate, taking a TrackEntry and an
    /// Event, so it can subscribe to events keyed on the skeleton's animation timelines.
    /// </summary>
    void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
    {
        
    }

    void CompletedAnimAttack()
    {
        
    }

    void AttackAfterRun()
    {
        
    }

    void PlayAnimSpawEnemy()
    {
        
    }

    GameObject SpawEnemy(int indexRandom, Vector3 pos, int indexSpaw)
    {
        return null;
    }

    void SetDelayShowNoti1()
    {
        
    }

    void SetDelayShowNoti2()
    {
        
    }

    void PlayAnimStun()
    {
        
    }

    void PlayAnimEndStun(bool checkEndByTargetPlayer)
    {
        
    }

    void RunToTarget()
    {
        
    }

    /// <summary>
    /// Overrides the BossBase damage entry point, which passes its arguments as an untyped object
    /// array.
    /// </summary>
    public override void TakeDameByPlayer(object[] _value)
    {
        
    }
}
