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
        
    }

    private void Update()
    {
        
    }
    private void PlayAnimJump2()
    {
        
    }

    private void CheckJumpWhenPlayAnimAttackEnd()
    {
        
    }

    private void MoveOutDoorStart()
    {
        // Only raises the flag. Nothing here moves the character.
        checkMoveDoorStart = true;
    }

    private void UnlockSwordSkill()
    {
        
    }

    public void CheckUnlockSkill()
    {
    }

    public void SetSkill(int idSkill)
    {
        
    }

    public void RunToPickUpSword(float posX, SwordCollectionController swordFake)
    {
        
    }

    public void RunToPos(float _posX, Action _callBack, float timeMove = 1f)
    {
    }

    private void CheckFlipToPosX(float posX)
    {
        
    }

    private void SetAnimAttack()
    {
       
    }

    private void PlayAnimJumpDownSword()
    {
        
    }

    private void WaitToMoveOutTheDoor()
    {
    }

    private void SetUpStart()
    {
        
    }

    public float GetMoveSpeed()
    {
        return runSpeed;
    }

    private void FixedUpdate()
    {
        
    }

    public void SetSortingOrder(bool toLower = true)
    {
        
    }

    private void CheckObstalePush()
    {
        
    }

    private void SetAnimationWithVelocity()
    {
        
    }

    public void SetDoorAnimation(string name)
    {
        
    }

    private void SetAnimationWithMove()
    {
        
    }

    public void Move(float move)
    {
        
    }

    private void Jump2()
    {
        
    }

    private void Jump()
    {
        
    }

    public void JumpWithSpring(float jumpForce)
    {
        
    }

    public void SetTriggerJet()
    {
        // Sets the same flag as a spring jump, so later checks cannot tell the two apart.
        isJumpWithSpring = true;
    }

    private void CheckAudio()
    {
        
    }

    private void SetTimeJumpDown(bool offAir)
    {
        
    }

    private void CheckJumpDown()
    {
    }

    public void Flip()
    {
        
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

    private void ShowVFXDead()
    {
    }

    private void SetReviveDie()
    {
        // Starts the coroutine with decrease left at its default of false.
        StartCoroutine(OnDelayRevive());
    }

    private IEnumerator OnDelayRevive(bool decrease = false)
    {
        yield break;
    }

    public void Revive()
    {
        
    }

    private void ShowReviveVFX()
    {
    }

    private IEnumerator waitRun()
    {
        yield break;
    }

    public void SetWithChangePlayer()
    {
        isDead = false;
        meshRenderer.enabled = true;
    }

    public void OpenDoorrr()
    {
    }

    private void MoveCenterDoor()
    {
    }

    public void DelayMoveCenterDoor()
    {
        
    }

    public void SetWinAnimation()
    {
        
    }

    public void PlaySFX()
    {
        
    }

    public void CheckMagnet()
    {
        
    }

    public void SetMagnet(bool active)
    {
        
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
    }

    private void OnCollisionStay2D(Collision2D other)
    {
    }

    private void OnCollisionExit2D(Collision2D other)
    {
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
    }

    public void TakeTheHit(int dame, Transform transTarget)
    {
        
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

    private void CheckBlockItem()
    {
        
    }

    public void GetPet(Vector3 transform)
    {
        
    }

    private void CheckPet()
    {
    }

    public void SetShowOnEgg(Vector3 transform)
    {
        
    }

    public void PetOutEgg()
    {
    }

    public void SetVelocityZero()
    {
        // Clears both axes, so an upward or falling speed is also stopped.
        m_Rigidbody2D.velocity = new Vector2(0f, 0f);
    }
}
