using Spine;
using Spine.Unity;
using UnityEngine;

public class E5Controller : MonoBehaviour
{
	// Fields
	public EnemyName enemyName;
	/// <summary>
	/// Private fields marked SerializeField are still set in the Inspector and saved with the
	/// prefab; Header only labels them there.
	/// </summary>
	[SerializeField]
	[Header("=====SKELETON=====")]
	private SkeletonAnimation skeleton;
	/// <summary>
	/// SpineAnimation shows a picker of the skeleton's animation names, but only the string is
	/// stored, so renaming an animation in the Spine data leaves these values stale.
	/// </summary>
	[SerializeField]
	[Header("=====SPINE ANIMATION=====")]
	[SpineAnimation]
	private string anim_Attack;
	[SerializeField]
	[SpineAnimation]
	private string anim_Die;
	[SerializeField]
	[SpineAnimation]
	private string anim_Idle;
	[SerializeField]
	[SpineAnimation]
	private string anim_Run;
	[SerializeField]
	[Header("=========")]
	private float timeCountDown;
	private Transform player;
	[Header("=====ATTACK SETTING CONTROLLER=====")]
	public float Power;
	public float distanceToBomb;
	public float DistanceToPlayer;
	public float ForceToApply;
	public float JumpEnemyHeight;
	public float maxSpeed;
	[SerializeField]
	[Header("=====FIRE BOMB POINT=====")]
	private Transform transBombFire;
	private Rigidbody2D myRigidbody;
	private Vector2 moveDirection;
	private bool checkAttack;
	private bool checkStart;
	[SerializeField]
	[Header("=====CHARACTER GEM STONE=====")]
	private bool isEnemyGem;
	private bool HasSetAnimRun;
	private bool playSound;
	private string currentAnim;
	private float countDown;
	private Transform txtEff;

	// Methods

	/// <summary>
	/// Starts chasing time seconds from now; a gem enemy waits for this call.
	/// </summary>
	public void SetDelayStart(int time)
	{
		base.Invoke("SetStart", time);
	}

	private void SetStart()
	{
		this.checkStart = true;
	}

	private void Start()
	{
		this.GetTxtEff();
		this.myRigidbody = base.GetComponent<Rigidbody2D>();
		this.player = PlayerController.Instance.transform;
		this.SetAnimation(this.anim_Idle, true, 1f);
		if (!this.isEnemyGem)
		{
			this.SetStart();
		}
	}

	public void SetAnimation(string name, bool loop, float timeScale)
	{
		if (this.currentAnim != name && this.currentAnim != this.anim_Die)
		{
			this.currentAnim = name;
			this.skeleton.state.SetAnimation(0, name, loop).TimeScale = timeScale;
		}
	}

	/// <summary>
	/// Throws a bomb and waits timeCountDown before the next; the run goes on after the attack.
	/// </summary>
	public void SetAnimationAttack()
	{
		this.countDown = this.timeCountDown;
		this.skeleton.state.SetAnimation(0, this.anim_Attack, false);
		this.skeleton.state.AddAnimation(0, this.anim_Run, true, 0f);
		this.AttackBomb();
	}

	/// <summary>
	/// FixedUpdate runs on the fixed physics step rather than once per frame, so Rigidbody2D forces
	/// and velocity changes belong here.
	/// </summary>
	private void FixedUpdate()
	{
		if (!this.checkStart || this.currentAnim == this.anim_Die)
		{
			return;
		}
		// On the ground and within DistanceToPlayer it jumps at a point JumpEnemyHeight above the
		// player with ForceToApply; its run never passes maxSpeed.
		float distanceX = this.player.position.x - base.transform.position.x;
		if (Mathf.Abs(distanceX) <= this.DistanceToPlayer && Mathf.Abs(this.myRigidbody.velocity.y) < 0.01f)
		{
			this.PlaySound();
			this.moveDirection = this.Vector2FromAngle(Mathf.Atan2(this.JumpEnemyHeight, distanceX) * Mathf.Rad2Deg);
			this.myRigidbody.AddForce(this.moveDirection * this.ForceToApply, ForceMode2D.Impulse);
		}
		this.myRigidbody.velocity = new Vector2(Mathf.Clamp(this.myRigidbody.velocity.x, -this.maxSpeed, this.maxSpeed), this.myRigidbody.velocity.y);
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
	/// Runs once started, and throws a bomb whenever the player is within distanceToBomb and the
	/// countdown has run out.
	/// </summary>
	private void Update()
	{
		if (!this.checkStart || this.currentAnim == this.anim_Die)
		{
			return;
		}
		this.CheckFlip();
		if (!this.HasSetAnimRun)
		{
			this.HasSetAnimRun = true;
			this.SetAnimation(this.anim_Run, true, 1f);
		}
		if (this.countDown > 0f)
		{
			this.countDown -= Time.deltaTime;
		}
		else if (Mathf.Abs(this.player.position.x - base.transform.position.x) <= this.distanceToBomb)
		{
			this.SetAnimationAttack();
		}
	}

	private void AttackBomb()
	{
		GameObject bomb = PoolLoader.Instance.PoolBullet.spawnObject(EnumType.BulletEnemy3.ToString(), this.transBombFire, this.transBombFire.localPosition, Quaternion.identity);
		if (bomb != null)
		{
			bomb.SetActive(true);
			BulletCtr bulletCtr = bomb.GetComponentInChildren<BulletCtr>();
			if (bulletCtr != null)
			{
				bulletCtr.Init(this.Power, this);
			}
		}
	}

	/// <summary>
	/// Faces the player; the art faces left.
	/// </summary>
	private void CheckFlip()
	{
		this.skeleton.Skeleton.FlipX = (this.player.position.x > base.transform.position.x);
	}

	/// <summary>
	/// The unit vector at angle degrees from the right: (cos, sin).
	/// </summary>
	public Vector2 Vector2FromAngle(float angle)
	{
		angle *= Mathf.Deg2Rad;
		return new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
	}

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
	}

	/// <summary>
	/// _value is [enemy name, bullet type, bullet]: the bullet is spent and the enemy loses the
	/// damage the game gives that bullet against it, unless it is a tutorial enemy.
	/// </summary>
	public void TakeDameByPlayer(object[] _value)
	{
		if (!(this.currentAnim == this.anim_Die))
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
		if (this.currentAnim != this.anim_Die)
		{
			this.myRigidbody.velocity = Vector2.zero;
			GameController.Instance.checkEnemyInstantiable(base.gameObject, true);
			this.SetAnimation(this.anim_Die, false, 1f);
			this.skeleton.state.GetCurrent(0).Complete += delegate(TrackEntry track)
			{
				this.DisableEnemy();
			};
		}
	}
}
