using Spine.Unity;
using UnityEngine;

public class E6Controller : MonoBehaviour
{
	// Fields
	public EnemyName enemyName;
	[SerializeField]
	[Header("=====SKELETON=====")]
	private SkeletonAnimation skeleton;
	[SerializeField]
	[Header("=====SPINE ANIMATION=====")]
	[SpineAnimation]
	private string anim_Die;
	[SerializeField]
	[SpineAnimation]
	private string anim_Idle;
	[SerializeField]
	[SpineAnimation]
	private string anim_Jump_down;
	[SerializeField]
	[SpineAnimation]
	private string anim_Jump_Up;
	[SerializeField]
	[SpineAnimation]
	private string anim_Run;
	private Transform player;
	private Rigidbody2D myRigidbody;
	private Vector2 moveDirection;
	public float JumpEnemyHeight;
	public float DistanceToPlayer;
	public float ForceToApply;
	public float maxSpeed;
	/// <summary>
	/// Public and unmarked, so both the Inspector and other scripts can write it.
	/// </summary>
	public bool checkGround;
	private string currentAnim;
	private bool move;
	private bool isDie;
	private bool checkStart;
	private bool playSound;
	private Transform txtEff;

	// Methods

	private void Start()
	{
		this.GetTxtEff();
		this.myRigidbody = base.GetComponent<Rigidbody2D>();
		this.player = PlayerController.Instance.transform;
		this.SetAnimation(this.anim_Idle, true, 1f);
		this.SetStart();
	}

	public void SetDelayStart(int time)
	{
		this.checkStart = false;
		base.Invoke("SetStart", time);
	}

	private void SetStart()
	{
		this.checkStart = true;
	}

	public void SetAnimation(string name, bool loop, float timeScale)
	{
		if (this.currentAnim != name && !this.isDie)
		{
			this.currentAnim = name;
			this.skeleton.state.SetAnimation(0, name, loop).TimeScale = timeScale;
		}
	}

	/// <summary>
	/// Chases (move) while the player is within DistanceToPlayer.
	/// </summary>
	private void Update()
	{
		if (!this.checkStart || this.isDie)
		{
			return;
		}
		this.move = (Mathf.Abs(this.player.position.x - base.transform.position.x) <= this.DistanceToPlayer);
		if (this.move)
		{
			this.PlaySound();
			this.CheckFlip();
		}
		this.CheckSetAnim();
	}

	private void PlaySound()
	{
		if (!this.playSound)
		{
			this.playSound = true;
			AudioSource audioSource = base.GetComponent<AudioSource>();
			if (audioSource != null)
			{
				audioSource.Play();
			}
		}
	}

	/// <summary>
	/// A chasing enemy on the ground jumps toward the player: ForceToApply across, JumpEnemyHeight
	/// up; across it never passes maxSpeed.
	/// </summary>
	private void FixedUpdate()
	{
		if (!this.checkStart || this.isDie)
		{
			return;
		}
		if (this.move && this.checkGround)
		{
			this.checkGround = false;
			this.moveDirection = new Vector2(Mathf.Sign(this.player.position.x - base.transform.position.x) * this.ForceToApply, this.JumpEnemyHeight);
			this.myRigidbody.AddForce(this.moveDirection, ForceMode2D.Impulse);
		}
		this.myRigidbody.velocity = new Vector2(Mathf.Clamp(this.myRigidbody.velocity.x, -this.maxSpeed, this.maxSpeed), this.myRigidbody.velocity.y);
	}

	/// <summary>
	/// Faces the player; the art faces left.
	/// </summary>
	private void CheckFlip()
	{
		this.skeleton.Skeleton.FlipX = (this.player.position.x > base.transform.position.x);
	}

	/// <summary>
	/// In the air: jump up while rising, jump down while falling; on the ground: run while
	/// chasing, idle otherwise.
	/// </summary>
	private void CheckSetAnim()
	{
		if (!this.checkGround)
		{
			this.SetAnimation((this.myRigidbody.velocity.y > 0f) ? this.anim_Jump_Up : this.anim_Jump_down, true, 1f);
		}
		else
		{
			this.SetAnimation(this.move ? this.anim_Run : this.anim_Idle, true, 1f);
		}
	}

	/// <summary>
	/// Raised only when both objects have non-trigger colliders and at least one has a
	/// non-kinematic Rigidbody2D.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D coll)
	{
		StopBulletCtr bullet = coll.gameObject.GetComponent<StopBulletCtr>();
		if (coll.gameObject.layer == 12 && coll.gameObject.tag == TagName.Item && bullet != null)
		{
			this.TakeDameByPlayer(new object[]
			{
				this.enemyName,
				bullet.Type,
				bullet
			});
		}
		else if (this.myRigidbody.velocity.y <= 0f)
		{
			// Landing on anything but a bullet puts it back on the ground.
			this.checkGround = true;
		}
	}

	/// <summary>
	/// _value is [enemy name, bullet type, bullet]: the bullet is spent and the enemy loses the
	/// damage the game gives that bullet against it, unless it is a tutorial enemy.
	/// </summary>
	public void TakeDameByPlayer(object[] _value)
	{
		if (!this.isDie)
		{
			EnemyHit.Take(this, this.enemyName, this.txtEff, _value);
		}
	}

	private void DisableEnemy()
	{
		EnemyHit.Disable(base.gameObject, this.enemyName);
	}

	private void GetTxtEff()
	{
		if (this.txtEff == null)
		{
			this.txtEff = EnemyHit.TxtEff(base.transform);
		}
	}

	/// <summary>
	/// Dies once: it stops where it is, counts as killed, and is taken out when its die animation
	/// completes.
	/// </summary>
	private void SetPostEventDead()
	{
		if (!this.isDie)
		{
			this.SetAnimation(this.anim_Die, false, 1f);
			this.isDie = true;
			this.myRigidbody.velocity = Vector2.zero;
			GameController.Instance.checkEnemyInstantiable(base.gameObject, true);
			this.skeleton.state.GetCurrent(0).Complete += delegate(Spine.TrackEntry track)
			{
				this.DisableEnemy();
			};
		}
	}
}
