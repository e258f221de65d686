using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Exists once in the scene and is reached through
/// SingletonMonoBehaviour&lt;FireController&gt;.Instance.
/// </summary>
public class FireController : SingletonMonoBehaviour<FireController>
{
    [Header("Animation")]
    public PlayerAnimationController playerAnimationControl;

    [SerializeField]
    protected Collider2D col;

    [SerializeField]
    protected Rigidbody2D m_Rigidbody2D;

    [SerializeField]
    protected MeshRenderer meshRenderer;

    [Header("Run")]
    [SerializeField]
    [Range(0f, 1f)]
    private float m_MovementSmoothing = 0.05f;

    public float currentMovementSmoothing;

    [SerializeField]
    [Range(0f, 50f)]
    private float maxSpeed = 20f;

    [SerializeField]
    [Range(0f, 50f)]
    private float minSpeed = 20f;

    [SerializeField]
    [Range(0f, 50f)]
    private float normalSpeed = 20f;

    public bool canMove = true;

    public bool isAboveBox;

    private float timeScaleRunAnim = 1f;

    private float runSpeed;

    private Vector3 velocity = Vector3.zero;

    [Header("Jump")]
    [SerializeField]
    private float m_JumpForce = 400f;

    public bool canJump;

    public bool isJumping;

    public bool isJumpDown;

    private bool jump;

    private bool onAir;

    private float timeJumpDown;

    public bool isJumpWithSpring;

    private Vector3 targetVelocity;

    public bool isDead;

    [Header("Jump")]
    [SerializeField]
    private bool m_AirControl;

    [SerializeField]
    private float horizontalMove;

    [Header("MeshRenderer")]
    [SerializeField]
    private MeshRenderer bodyMesh;

    [SerializeField]
    private MeshRenderer headMesh;

    protected bool m_Grounded;

    private bool m_FacingRight = true;

    [Header("Obstacle")]
    public bool isObstaclePush;

    [SerializeField]
    private LayerMask whatIsObstaclePush;

    [Header("Magnet")]
    public bool hasKeyBossDoor;

    private bool checkMoveDoorStart;

    [Header("Magnet")]
    public GameObject Magnet;

    public bool isDoor;

    private bool isWin;

    [SerializeField]
    private GameObject handObject;

    [SerializeField]
    private TargetBoxDetech targetBoxDetech;

    [SerializeField]
    private float pushOffset;

    public GameObject doorStart;


    private bool canAttack = true;

    [SerializeField]
    private PetsMove pet;

    private bool reviveByPet;

    public int numberHeath;

    [SerializeField]
    private int numberHeathMax = 4;

    private bool isTakeDame;

    private float maxTimeDelayTakeDame = 2f;

    [Header("Pets")]
    public Transform posPet;

    [Header("Sword")]
    // The sword's hitbox, a player's bullet to what it touches: out only while an attack plays,
    // and spent by the first enemy or boss it hits.
    [SerializeField]
    private StopBulletCtr sword;

    private bool checkDoubleJump = false;

    private bool checkActiveDoubleJump;

    private bool checkAttack;

    private float timeDelayDoubleJump;

    private bool checkRotationJump;

    private float timePlayAnimJump2;

    private int indexAnimAttack;

    private float timeCountDownCombo;

    private bool checkAnimEndAttack;

    private bool checkJumpAttack;

    private bool moveToPos;

    private float posX;

    private Action callBackMoveToPos;

    private bool forceJump;

    private bool audioJump;

    [Header("Sauce")]
    public Vector2 hitForce;

    public override void Awake()
    {
        base.Awake();
    }

    private void Start()
    {
        checkDoubleJump = false;
        // Running starts at maxSpeed, and GetMoveSpeed reports this value. With the defaults,
        // maxSpeed, minSpeed and normalSpeed are all 20.
        runSpeed = maxSpeed;
        SetUpStart();
    }

    /// <summary>
    /// Reads the input: the horizontal axis, Space to jump (a second press in the air is the
    /// double jump once it is active) and J to attack; none while a cinematic freezes the game.
    /// The attack combo resets when its time runs out.
    /// </summary>
    private void Update()
    {
        CheckMagnet();
        if (timeCountDownCombo > 0f)
        {
            timeCountDownCombo -= Time.deltaTime;
            if (timeCountDownCombo <= 0f)
            {
                indexAnimAttack = 0;
            }
        }
        if (checkRotationJump)
        {
            timePlayAnimJump2 -= Time.deltaTime;
            if (timePlayAnimJump2 <= 0f)
            {
                checkRotationJump = false;
            }
        }
        if (isDead || !canMove || moveToPos || GameHandler.IsFreezeGame)
        {
            horizontalMove = 0f;
            return;
        }
        horizontalMove = Input.GetAxisRaw("Horizontal") * runSpeed;
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (m_Grounded)
            {
                jump = true;
            }
            else
            {
                Jump2();
            }
        }
        if (Input.GetKeyDown(KeyCode.J) && canAttack)
        {
            if (m_Grounded)
            {
                SetAnimAttack();
            }
            else
            {
                PlayAnimJumpDownSword();
            }
        }
    }
    private void PlayAnimJump2()
    {
        checkRotationJump = true;
        timePlayAnimJump2 = 0.5f;
        playerAnimationControl.SetDoubleJumpAnimation(true);
    }

    /// <summary>
    /// An attack that ends in the air goes back to the jump animations.
    /// </summary>
    private void CheckJumpWhenPlayAnimAttackEnd()
    {
        sword.gameObject.SetActive(false);
        checkAttack = false;
        canAttack = true;
        if (checkJumpAttack)
        {
            checkJumpAttack = false;
            SetAnimationWithVelocity();
        }
    }

    private void MoveOutDoorStart()
    {
        // Only raises the flag. Nothing here moves the character.
        checkMoveDoorStart = true;
    }

    private void UnlockSwordSkill()
    {
        canAttack = true;
        playerAnimationControl.SetAnimation(CharacterState.Sword_Show, false, 0f);
    }

    /// <summary>
    /// The skill the level gave the player (SceneManage's current skill; 0 is none) is put on.
    /// </summary>
    public void CheckUnlockSkill()
    {
        if (SceneManage.instance.currentSkillPlayer > 0)
        {
            SetSkill(SceneManage.instance.currentSkillPlayer);
        }
    }

    /// <summary>
    /// Equips the skill: it becomes the current one and the player wears its skin.
    /// </summary>
    public void SetSkill(int idSkill)
    {
        SceneManage.instance.currentSkillPlayer = idSkill;
        playerAnimationControl.SetSkllPlayer(idSkill);
    }

    public void RunToPickUpSword(float posX, SwordCollectionController swordFake)
    {
        RunToPos(posX, () =>
        {
            swordFake.gameObject.SetActive(false);
            playerAnimationControl.SetAnimation(CharacterState.PickUpSword, false, 0f, UnlockSwordSkill);
        });
    }

    /// <summary>
    /// Runs to _posX in timeMove seconds with the run animation, then calls _callBack. Input is
    /// ignored on the way.
    /// </summary>
    public void RunToPos(float _posX, Action _callBack, float timeMove = 1f)
    {
        moveToPos = true;
        posX = _posX;
        callBackMoveToPos = _callBack;
        SetVelocityZero();
        CheckFlipToPosX(posX);
        playerAnimationControl.SetAnimationState(CharacterState.Run, true);
        transform.DOMoveX(posX, timeMove).SetEase(Ease.Linear).OnComplete(() =>
        {
            moveToPos = false;
            playerAnimationControl.SetAnimationState(CharacterState.Idle, true);
            callBackMoveToPos?.Invoke();
        });
    }

    private void CheckFlipToPosX(float posX)
    {
        if ((posX > transform.position.x && !m_FacingRight) || (posX < transform.position.x && m_FacingRight))
        {
            Flip();
        }
    }

    /// <summary>
    /// Plays the next sword attack of the combo; the combo goes on while the next attack comes
    /// within a second of this one.
    /// </summary>
    private void SetAnimAttack()
    {
        canAttack = false;
        checkAttack = true;
        string attack = CharacterState.PlayerAttack[indexAnimAttack];
        indexAnimAttack = (indexAnimAttack + 1) % CharacterState.PlayerAttack.Length;
        timeCountDownCombo = 1f;
        sword.checkDes = false;
        sword.gameObject.SetActive(true);
        playerAnimationControl.SetAnimationAttack(attack, CheckJumpWhenPlayAnimAttackEnd);
    }

    /// <summary>
    /// In the air the sword strikes down: the player drops at once and attacks on landing.
    /// </summary>
    private void PlayAnimJumpDownSword()
    {
        canAttack = false;
        checkAttack = true;
        checkJumpAttack = true;
        m_Rigidbody2D.velocity = new Vector2(0f, -m_JumpForce * Time.fixedDeltaTime * 2f);
        sword.checkDes = false;
        sword.gameObject.SetActive(true);
        playerAnimationControl.SetAnimationEndAttack(CharacterState.Jump_Attack, 1f, CheckJumpWhenPlayAnimAttackEnd);
    }

    private void WaitToMoveOutTheDoor()
    {
        MoveOutDoorStart();
        RunToPos(doorStart.transform.position.x + 2f, () =>
        {
            checkMoveDoorStart = false;
            canMove = true;
            SetSortingOrder(false);
        });
    }

    /// <summary>
    /// Full health and the smoothing of the run; with a start door the player comes out of it
    /// first.
    /// </summary>
    private void SetUpStart()
    {
        currentMovementSmoothing = m_MovementSmoothing;
        numberHeath = numberHeathMax;
        isDead = false;
        CheckUnlockSkill();
        if (pet != null && pet.gameObject.activeSelf)
        {
            GetPet(posPet.position);
        }
        if (doorStart != null)
        {
            canMove = false;
            transform.position = new Vector3(doorStart.transform.position.x, transform.position.y, transform.position.z);
            SetSortingOrder(true);
            SetDoorAnimation(CharacterState.Doors[0]);
            Invoke(nameof(WaitToMoveOutTheDoor), 1f);
        }
    }

    public float GetMoveSpeed()
    {
        return runSpeed;
    }

    private void FixedUpdate()
    {
        if (moveToPos)
        {
            return;
        }
        Move(horizontalMove * Time.fixedDeltaTime);
        if (jump)
        {
            jump = false;
            Jump();
        }
        CheckObstalePush();
        CheckBlockItem();
        SetAnimationWithVelocity();
        CheckAudio();
    }

    public void SetSortingOrder(bool toLower = true)
    {
        // Both names must exist as sorting layers.
        meshRenderer.sortingLayerName = toLower ? "Lower" : "ForeGround";
    }

    /// <summary>
    /// An obstacle of whatIsObstaclePush within pushOffset in front of the box detector, while
    /// the player runs on the ground, is pushed: the hand shows and the push animation plays.
    /// </summary>
    private void CheckObstalePush()
    {
        Vector2 direction = m_FacingRight ? Vector2.right : Vector2.left;
        RaycastHit2D hit = Physics2D.Raycast(targetBoxDetech.transform.position, direction, pushOffset, whatIsObstaclePush);
        isObstaclePush = hit.collider != null && m_Grounded && horizontalMove != 0f;
        handObject.SetActive(isObstaclePush);
    }

    /// <summary>
    /// In the air: jump up while rising, the fall once falling. On the ground: the landing ends
    /// the jump, then run, push or idle.
    /// </summary>
    private void SetAnimationWithVelocity()
    {
        CheckJumpDown();
        if (isDead || checkAttack || isWin || !canMove)
        {
            return;
        }
        if (!m_Grounded)
        {
            if (checkRotationJump)
            {
                return;
            }
            if (m_Rigidbody2D.velocity.y > 0.1f)
            {
                playerAnimationControl.SetAnimationState(CharacterState.JumpUp, false);
            }
            else if (m_Rigidbody2D.velocity.y < -0.1f)
            {
                playerAnimationControl.SetAnimationState(CharacterState.JumpDown, false);
            }
            return;
        }
        if (isJumping && m_Rigidbody2D.velocity.y <= 0.1f)
        {
            isJumping = false;
            isJumpWithSpring = false;
            checkDoubleJump = false;
            checkRotationJump = false;
        }
        if (!isJumping)
        {
            SetAnimationWithMove();
        }
    }

    public void SetDoorAnimation(string name)
    {
        playerAnimationControl.SetAnimation(name, false, 0f);
    }

    private void SetAnimationWithMove()
    {
        if (isObstaclePush)
        {
            playerAnimationControl.SetAnimationState(CharacterState.Push, true);
        }
        else if (Mathf.Abs(m_Rigidbody2D.velocity.x) > 0.1f)
        {
            playerAnimationControl.SetAnimationState(CharacterState.Run, true);
            playerAnimationControl.playerSkeleton.AnimationState.GetCurrent(0).TimeScale = timeScaleRunAnim;
        }
        else
        {
            playerAnimationControl.SetAnimationState(CharacterState.Idle, true);
        }
    }

    /// <summary>
    /// Moves toward move*10 units a second, smoothed over currentMovementSmoothing, and turns to
    /// face the way it runs.
    /// </summary>
    public void Move(float move)
    {
        if (!isDead && canMove)
        {
            if (m_Grounded || m_AirControl)
            {
                targetVelocity = new Vector2(move * 10f, m_Rigidbody2D.velocity.y);
                m_Rigidbody2D.velocity = Vector3.SmoothDamp(m_Rigidbody2D.velocity, targetVelocity, ref velocity, currentMovementSmoothing);
            }
            if (move > 0 && !m_FacingRight)
            {
                Flip();
            }
            else if (move < 0 && m_FacingRight)
            {
                Flip();
            }
        }
    }

    /// <summary>
    /// Once per jump, in the air and only after the double jump has been made active.
    /// </summary>
    private void Jump2()
    {
        if (!checkActiveDoubleJump || checkDoubleJump || m_Grounded || isDead)
        {
            return;
        }
        checkDoubleJump = true;
        audioJump = true;
        m_Rigidbody2D.velocity = new Vector2(m_Rigidbody2D.velocity.x, 0f);
        m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
        PlayAnimJump2();
    }

    private void Jump()
    {
        if (!m_Grounded || isDead)
        {
            return;
        }
        m_Grounded = false;
        isJumping = true;
        audioJump = true;
        m_Rigidbody2D.velocity = new Vector2(m_Rigidbody2D.velocity.x, 0f);
        m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
        playerAnimationControl.SetJumpAnimation(true);
    }

    public void JumpWithSpring(float jumpForce)
    {
        isJumpWithSpring = true;
        m_Grounded = false;
        isJumping = true;
        m_Rigidbody2D.velocity = new Vector2(m_Rigidbody2D.velocity.x, 0f);
        m_Rigidbody2D.AddForce(new Vector2(0f, jumpForce));
        playerAnimationControl.SetJumpAnimation(true);
    }

    public void SetTriggerJet()
    {
        // Sets the same flag as a spring jump, so later checks cannot tell the two apart.
        isJumpWithSpring = true;
    }

    private void CheckAudio()
    {
        
    }

    /// <summary>
    /// A fall that goes on for more than a second becomes a jump down.
    /// </summary>
    private void SetTimeJumpDown(bool offAir)
    {
        if (offAir)
        {
            if (Time.time - timeJumpDown > 1f)
            {
                isJumpDown = true;
            }
        }
        else
        {
            timeJumpDown = Time.time;
        }
    }

    /// <summary>
    /// Landing from a jump down stops the player for the jump-down animation's time.
    /// </summary>
    private void CheckJumpDown()
    {
        SetTimeJumpDown(onAir);
        if (isJumpDown && m_Grounded && !isDead)
        {
            isJumpDown = false;
            SetVelocityZero();
            canMove = false;
            playerAnimationControl.SetJumpDownAnimation(true);
            DOVirtual.DelayedCall(playerAnimationControl.jumpDownAnimDuration, () => canMove = true, false);
        }
    }

    public void Flip()
    {
        m_FacingRight = !m_FacingRight;
        // Mirroring negates localScale.x, which also mirrors children.
        Vector3 scale = transform.localScale;
        scale.x *= -1f;
        transform.localScale = scale;
    }

    /// <summary>
    /// Marks the character dead and hides its renderer before the UI is told. SetWithChangePlayer
    /// reverses both flags.
    /// </summary>
    private void CharacterDead()
    {
        isDead = true;
        meshRenderer.enabled = false;
        SoundManager.soundManager.PlaySFX(SFX.Type.Die);
        UIController.Instance.CharacterDie();
    }

    /// <summary>
    /// The die animation plays and ends any attack it cuts short; a pet at hand revives the
    /// player, otherwise the player is dead a second later.
    /// </summary>
    private void ShowVFXDead()
    {
        isDead = true;
        SetVelocityZero();
        CheckJumpWhenPlayAnimAttackEnd();
        playerAnimationControl.SetDeadAnimation();
        CheckPet();
        if (reviveByPet)
        {
            SetReviveDie();
        }
        else
        {
            Invoke(nameof(CharacterDead), 1f);
        }
    }

    private void SetReviveDie()
    {
        // Starts the coroutine with decrease left at its default of false.
        StartCoroutine(OnDelayRevive());
    }

    private IEnumerator OnDelayRevive(bool decrease = false)
    {
        yield return new WaitForSeconds(1f);
        pet.StartRevivePlayer();
    }

    /// <summary>
    /// Back to life with full health; input returns after a short wait.
    /// </summary>
    public void Revive()
    {
        isDead = false;
        isTakeDame = false;
        reviveByPet = false;
        numberHeath = numberHeathMax;
        meshRenderer.enabled = true;
        gameObject.layer = LayerMask.NameToLayer("Player");
        playerAnimationControl.SetAnimation(CharacterState.Idle, true, 0f);
        Invoke(nameof(ShowReviveVFX), 0.5f);
        StartCoroutine(waitRun());
    }

    private void ShowReviveVFX()
    {
        playerAnimationControl.SpawSmokeRun();
    }

    private IEnumerator waitRun()
    {
        canMove = false;
        yield return new WaitForSeconds(0.6f);
        canMove = true;
    }

    public void SetWithChangePlayer()
    {
        isDead = false;
        meshRenderer.enabled = true;
    }

    /// <summary>
    /// At the exit door the player stops, opens it, walks to its centre and wins.
    /// </summary>
    public void OpenDoorrr()
    {
        if (isWin)
        {
            return;
        }
        isWin = true;
        canMove = false;
        horizontalMove = 0f;
        SetVelocityZero();
        SetDoorAnimation(CharacterState.Doors[1]);
        DelayMoveCenterDoor();
    }

    private void MoveCenterDoor()
    {
        if (pet != null && pet.gameObject.activeSelf)
        {
            pet.SetPetMoveDoor();
        }
        RunToPos(posX, SetWinAnimation);
    }

    public void DelayMoveCenterDoor()
    {
        Invoke(nameof(MoveCenterDoor), 0.5f);
    }

    public void SetWinAnimation()
    {
        SetSortingOrder(true);
        playerAnimationControl.SetAnimation(CharacterState.Win, true, 0f);
    }

    public void PlaySFX()
    {
        
    }

    /// <summary>
    /// The magnet stays on while the one picked up is in use (its countdown runs).
    /// </summary>
    public void CheckMagnet()
    {
        bool inUse = GamePlayCanvasController.useMagnet > 0;
        if (Magnet.activeSelf != inUse)
        {
            SetMagnet(inUse);
        }
    }

    public void SetMagnet(bool active)
    {
        Magnet.SetActive(active);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.CompareTag("MovingPlatform"))
        {
            // Parenting makes the platform carry the player; it is cleared when contact ends.
            transform.parent = other.transform;
        }
        if (other.gameObject.CompareTag("Ground"))
        {
            SetCheckGround(true);
            SetCheckOnAir(false);
        }
        if (other.transform.CompareTag("Box"))
        {
            isAboveBox = transform.position.y > other.transform.position.y;
            if (isAboveBox)
            {
                SetCheckGround(true);
                SetCheckOnAir(false);
            }
        }
        if (other.gameObject.CompareTag("Enemy"))
        {
            TakeTheHit(1, other.transform);
        }
        if (other.gameObject.CompareTag("Door"))
        {
            isDoor = true;
            posX = other.transform.position.x;
            OpenDoorrr();
        }
        if (other.gameObject.CompareTag("MagnetCreamPrefabTag"))
        {
            GamePlayCanvasController.instance.SetPosMagnet(other.transform.position);
            other.gameObject.SetActive(false);
        }
    }

    private void OnCollisionStay2D(Collision2D other)
    {
        if (other.transform.CompareTag("Wall"))
        {
            m_Rigidbody2D.velocity = new Vector2(0, m_Rigidbody2D.velocity.y);
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {
        if (other.transform.CompareTag("MovingPlatform"))
        {
            transform.parent = null;
        }
        if (other.gameObject.CompareTag("Ground") || other.transform.CompareTag("Box"))
        {
            isAboveBox = false;
            isObstaclePush = false;
            SetCheckGround(false);
            SetCheckOnAir(true);
            SetOrderOnExit();
        }
    }

    public void HasKeyBossDoor()
    {
        hasKeyBossDoor = true;
        // Both components come from GetComponent, so the object must carry a BoxCollider2D and a
        // Rigidbody2D. Otherwise this throws a NullReferenceException. The collider is turned off
        // while the body is made non-kinematic, so forces and gravity act on it again.
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<Rigidbody2D>().isKinematic = false;
    }

    private void SetOrderOnExit()
    {
        meshRenderer.sortingOrder = 100;
    }

    /// <summary>
    /// A hit costs dame health and knocks the player away from transTarget by hitForce; it is
    /// protected for maxTimeDelayTakeDame seconds. At no health the player dies.
    /// </summary>
    public void TakeTheHit(int dame, Transform transTarget)
    {
        if (isDead || isTakeDame)
        {
            return;
        }
        isTakeDame = true;
        numberHeath = Mathf.Max(numberHeath - dame, 0);
        float direction = transform.position.x < transTarget.position.x ? -1f : 1f;
        m_Rigidbody2D.velocity = new Vector2(hitForce.x * direction, hitForce.y);
        gameObject.layer = LayerMask.NameToLayer("PlayerTakeDame");
        if (numberHeath == 0)
        {
            ShowVFXDead();
            return;
        }
        DOVirtual.DelayedCall(maxTimeDelayTakeDame, () => StartCoroutine(SetDelayTakeDame()), false);
    }

    /// <summary>
    /// Waits 0.1 seconds, then clears isTakeDame and sets the layer named "Player" back on the
    /// singleton's GameObject. It acts on Instance rather than this, so it only touches this object
    /// while this is the registered instance.
    /// </summary>
    private IEnumerator SetDelayTakeDame()
    {
        yield return new WaitForSeconds(0.1f);
        isTakeDame = false;
        SingletonMonoBehaviour<FireController>.Instance.gameObject.layer = LayerMask.NameToLayer("Player");
    }

    /// <summary>
    /// Lets outside ground checks decide whether the character counts as grounded.
    /// </summary>
    public void SetCheckGround(bool value)
    {
        m_Grounded = value;
    }

    public void SetCheckOnAir(bool value)
    {
        onAir = value;
    }

    public void SetActiveDoubleJump()
    {
        checkActiveDoubleJump = true;
    }

    /// <summary>
    /// Rising into a question block from below breaks it.
    /// </summary>
    private void CheckBlockItem()
    {
        if (m_Rigidbody2D.velocity.y <= 0f)
        {
            return;
        }
        Bounds bounds = col.bounds;
        RaycastHit2D hit = Physics2D.Raycast(new Vector2(bounds.center.x, bounds.max.y + 0.01f), Vector2.up, 0.1f);
        if (hit.collider != null && hit.collider.GetComponent<QuestionBlockItemController>() != null)
        {
            hit.collider.GetComponent<QuestionBlockItemController>().Broke();
        }
    }

    /// <summary>
    /// The pet shows at the given position and follows the player.
    /// </summary>
    public void GetPet(Vector3 position)
    {
        pet.transform.position = position;
        pet.gameObject.SetActive(true);
        pet.SetPetMove(true);
    }

    /// <summary>
    /// A pet with the player revives it once.
    /// </summary>
    private void CheckPet()
    {
        reviveByPet = pet != null && pet.gameObject.activeSelf;
    }

    /// <summary>
    /// The pet waits on its egg until it hatches.
    /// </summary>
    public void SetShowOnEgg(Vector3 position)
    {
        pet.transform.position = position;
        pet.gameObject.SetActive(true);
        pet.SetPetMove(false);
    }

    public void PetOutEgg()
    {
        pet.SetPetMove(true);
    }

    public void SetVelocityZero()
    {
        // Clears both axes, so an upward or falling speed is also stopped.
        m_Rigidbody2D.velocity = new Vector2(0f, 0f);
    }
}
