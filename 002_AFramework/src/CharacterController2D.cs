/*
 * Reads horizontal and jump input every frame and turns it into smoothed Rigidbody2D velocity, a
 * jump impulse and sprite flipping. FixedUpdate refreshes the grounded flag that Move uses to gate
 * jumping and, unless air control is on, horizontal steering.
 */
using UnityEngine;
using UnityEngine.Events;

public class CharacterController2D : MonoBehaviour
{
	private void Update()
	{
		this.horizontalMove = Input.GetAxisRaw("Horizontal");
		this.jump = Input.GetKeyDown(KeyCode.Space);
		// For example, axis 1 with fixedDeltaTime 0.02 gives 0.2. Move turns that into a target x
		// velocity of 0.2 × 10 × runSpeed = 2.
		float move = this.horizontalMove * Time.fixedDeltaTime * 10f;
		this.Move(move, this.jump);
	}

	private void Awake()
	{
		// Any inspector value for runSpeed is replaced with 1 here.
		this.runSpeed = 1f;
		this.m_Rigidbody2D = base.GetComponent<Rigidbody2D>();
		this.m_FacingRight = true;
		this.velocity = Vector3.zero;
	}

	private void FixedUpdate()
	{
		this.m_Grounded = false;
		Collider2D[] colliders = Physics2D.OverlapCircleAll(this.m_GroundCheck.position, k_GroundedRadius, this.m_WhatIsGround);
		for (int i = 0; i < colliders.Length; i++)
		{
			// Colliders on this same object are skipped, so the body cannot count itself as
			// ground.
			if (colliders[i].gameObject != base.gameObject)
			{
				this.m_Grounded = true;
				break;
			}
		}
	}

	public void Move(float move, bool jump)
	{
		if (this.m_Grounded || this.m_AirControl)
		{
			Vector3 targetVelocity = new Vector2(move * 10f * this.runSpeed, this.m_Rigidbody2D.velocity.y);
			// The body is held still until the scene reports LoadSceneFinish.
			if (SceneManage.instance.currentGMState != GMState.LoadSceneFinish)
			{
				this.m_Rigidbody2D.velocity = Vector3.zero;
			}
			else
			{
				this.m_Rigidbody2D.velocity = Vector3.SmoothDamp(this.m_Rigidbody2D.velocity, targetVelocity, ref this.velocity, this.m_MovementSmoothing);
			}
			if (move > 0f && !this.m_FacingRight)
			{
				this.Flip();
			}
			else if (move < 0f && this.m_FacingRight)
			{
				this.Flip();
			}
		}
		// Jumping needs ground contact even when air control is on.
		if (this.m_Grounded && jump)
		{
			this.m_Rigidbody2D.AddForce(new Vector2(0f, this.m_JumpForce), ForceMode2D.Impulse);
		}
	}

	private void Flip()
	{
		this.m_FacingRight = !this.m_FacingRight;
		Vector3 localScale = base.transform.localScale;
		localScale.x *= -1f;
		base.transform.localScale = localScale;
	}

	[SerializeField]
	private float m_JumpForce;

	[SerializeField]
	private float m_MovementSmoothing;

	[SerializeField]
	private bool m_AirControl;

	[SerializeField]
	private LayerMask m_WhatIsGround;

	[SerializeField]
	private Transform m_GroundCheck;

	private const float k_GroundedRadius = 0.2f;

	private bool m_Grounded;

	private const float k_CeilingRadius = 0.2f;

	private Rigidbody2D m_Rigidbody2D;

	private bool m_FacingRight;

	private Vector3 velocity;

	public float runSpeed;

	private float horizontalMove;

	private bool jump;
}
