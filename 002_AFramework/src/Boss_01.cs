using UnityEngine;
using Spine.Unity;
using Spine;
using System.Collections;
using DG.Tweening;

public class Boss_01 : BossBase
{
    [SerializeField] GameObject arrows;

    /// <summary>
    /// Each SpineAnimation string is picked in the Inspector from the skeleton's animation names,
    /// so renaming an animation in the Spine data requires reselecting it here.
    /// </summary>
    [SerializeField][Header("SpineAnimation")][SpineAnimation] private string anim_Attack1;
    [SerializeField][SpineAnimation] private string anim_Idle;
    [SerializeField][SpineAnimation] private string anim_Scream;
    [SerializeField][SpineAnimation] private string anim_Stun;
    [SerializeField][SpineAnimation] private string anim_StunHit;
    [SerializeField][SpineAnimation] private string anim_JumpDown;
    [SerializeField][SpineAnimation] private string anim_JumpUp;
    [SerializeField][Header("Variable")] private float maxX;
    [SerializeField] private float minX;
    [SerializeField] private Vector2 jumpForce;
    private Vector2 mJumpForce;
    private int jumpCount;
    private float startScaleX;
    private bool justJump;

    [SerializeField] private Com.LuisPedroFonseca.ProCamera2D.ProCamera2DShake shake;
    [SerializeField][Header("Attack 2")] private float posYSpawnCrack;



    private int numberAttack;


    private bool checkFirst;

    void Start()
    {
        
    }

    public void DownStart()
    {
        
    }

    void BossDown()
    {
        
    }

    /// <summary>
    /// Coroutine: it runs only when passed to StartCoroutine, and yield return null resumes it on
    /// the next frame.
    /// </summary>
    IEnumerator ChooseNextAction(float timeDelay)
    {
        yield return null;
    }

    void SetAnimationWithEvents(string name, bool loop = true, float time = 1f)
    {
        
    }

    void AnimationState_Complete(TrackEntry trackEntry, Spine.Event e)
    {
        
    }

    void SetScale()
    {
        
    }

    void CaculateDirection()
    {
        
    }

    void StartJump()
    {
        
    }

    IEnumerator JumpEnd()
    {
        yield return null;
    }

    void SetStun()
    {
        
    }

    IEnumerator SpikesShot()
    {
        yield return null;
    }

    /// <summary>
    /// Unity calls this only when one collider is a trigger and at least one object has a
    /// Rigidbody2D.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        
    }

    void Update()
    {
        
    }

    void PlayAnimEndStun()
    {
        
    }

    /// <summary>
    /// Overrides the BossBase damage entry point; the data arrives untyped as an object array.
    /// </summary>
    public override void TakeDameByPlayer(object[] _value)
    {
        
    }
}
