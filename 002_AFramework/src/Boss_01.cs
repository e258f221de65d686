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

    // The y of the ground the boss jumps from and lands on.
    private float groundY;

    void Start()
    {
        StartData();
        startScaleX = transform.localScale.x;
        skeletonAnimation.state.Event += HandleAnimationStateEvent;
        SetAnimationWithEvents(anim_Idle);
    }

    /// <summary>
    /// The fight's start, when the player comes into range: the intro and dialog, then the attacks.
    /// </summary>
    public void DownStart()
    {
        checkFirst = true;
        SetTriggerPlayerTarget();
        StartCoroutine(ChooseNextAction(2f));
    }

    /// <summary>
    /// The landing of a jump: the camera shakes and the next action follows.
    /// </summary>
    void BossDown()
    {
        justJump = false;
        shake.Shake();
        SetAnimationWithEvents(anim_Idle);
        StartCoroutine(ChooseNextAction(1f));
    }

    /// <summary>
    /// Coroutine: it runs only when passed to StartCoroutine, and yield return null resumes it on
    /// the next frame.
    /// </summary>
    IEnumerator ChooseNextAction(float timeDelay)
    {
        yield return new WaitForSeconds(timeDelay);
        if (isDie || IsStunt)
        {
            yield break;
        }
        // A jump, then the attack that cracks the ground and shoots the spikes, then a stun.
        numberAttack++;
        if (numberAttack % 3 == 1)
        {
            StartJump();
        }
        else if (numberAttack % 3 == 2)
        {
            SetAnimationWithEvents(anim_Attack1, false);
        }
        else
        {
            SetStun();
        }
    }

    /// <summary>
    /// Plays the animation on track 0; its Spine events reach HandleAnimationStateEvent.
    /// </summary>
    void SetAnimationWithEvents(string name, bool loop = true, float time = 1f)
    {
        currentAnimName = name;
        skeletonAnimation.state.SetAnimation(0, name, loop).TimeScale = time;
    }

    void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (isDie)
        {
            return;
        }
        // The attack's event is its strike on the ground.
        if (trackEntry.ToString() == anim_Attack1)
        {
            StartCoroutine(SpikesShot());
        }
    }

    void SetScale()
    {
        CheckFlipToPosTarget(transform.position.x + mJumpForce.x);
    }

    /// <summary>
    /// Jumps toward the player, and away from an edge it stands at.
    /// </summary>
    void CaculateDirection()
    {
        mJumpForce = jumpForce;
        bool toRight = player.transform.position.x > transform.position.x;
        if (transform.position.x <= minX)
        {
            toRight = true;
        }
        else if (transform.position.x >= maxX)
        {
            toRight = false;
        }
        mJumpForce.x = toRight ? Mathf.Abs(jumpForce.x) : -Mathf.Abs(jumpForce.x);
    }

    void StartJump()
    {
        CaculateDirection();
        SetScale();
        groundY = transform.position.y;
        justJump = true;
        jumpCount++;
        rb2.bodyType = RigidbodyType2D.Dynamic;
        rb2.velocity = Vector2.zero;
        rb2.AddForce(mJumpForce, ForceMode2D.Impulse);
        SetAnimationWithEvents(anim_JumpUp, false);
        StartCoroutine(JumpEnd());
    }

    IEnumerator JumpEnd()
    {
        yield return new WaitUntil(() => rb2.velocity.y < 0f);
        SetAnimationWithEvents(anim_JumpDown, false);
        yield return new WaitUntil(() => transform.position.y <= groundY);
        // Lands on the ground it left, inside its range.
        rb2.velocity = Vector2.zero;
        rb2.bodyType = RigidbodyType2D.Kinematic;
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, minX, maxX), groundY, transform.position.z);
        BossDown();
    }

    void SetStun()
    {
        ChangeStateBoss(BossState.STUNT);
        _timeCountDown = timeCountDownStun;
        if (stunObj != null)
        {
            stunObj.SetActive(true);
        }
        SetAnimationWithEvents(anim_Stun);
    }

    /// <summary>
    /// The ground cracks under the player and the spikes (arrows) shoot up from it.
    /// </summary>
    IEnumerator SpikesShot()
    {
        shake.Shake();
        arrows.transform.position = new Vector3(player.transform.position.x, posYSpawnCrack, arrows.transform.position.z);
        arrows.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        arrows.SetActive(false);
        SetAnimationWithEvents(anim_Idle);
        StartCoroutine(ChooseNextAction(1f));
    }

    /// <summary>
    /// Unity calls this only when one collider is a trigger and at least one object has a
    /// Rigidbody2D.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (!checkFirst && collision.CompareTag("Player"))
        {
            DownStart();
        }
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
            PlayAnimEndStun();
        }
    }

    void PlayAnimEndStun()
    {
        ChangeStateBoss(BossState.COMBAT);
        if (stunObj != null)
        {
            stunObj.SetActive(false);
        }
        SetAnimationWithEvents(anim_Scream, false);
        StartCoroutine(ChooseNextAction(1f));
    }

    /// <summary>
    /// Overrides the BossBase damage entry point; the data arrives untyped as an object array.
    /// </summary>
    public override void TakeDameByPlayer(object[] _value)
    {
        if (isDie)
        {
            return;
        }
        base.TakeDameByPlayer(_value);
        if (!isDie && IsStunt)
        {
            SetAnimationWithEvents(anim_StunHit, false);
            skeletonAnimation.state.AddAnimation(0, anim_Stun, true, 0f);
        }
    }
}
