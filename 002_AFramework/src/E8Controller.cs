using System;
using Spine;
using Spine.Unity;
using UnityEngine;

public class E8Controller : MonoBehaviour
{
	// Fields
	public EnemyName enemyName;
	[Header("=====SKELETON=====")]
	[SerializeField]
	private SkeletonAnimation skeleton;
	[Header("=====FIRE BOMB POINT=====")]
	[SerializeField]
	private Transform transBomb;
	[Header("=====SPINE ANIMATION=====")]
	[SerializeField]
	[SpineAnimation]
	private string anim_Attack;
	[SerializeField]
	[SpineAnimation]
	private string anim_Die;
	[SerializeField]
	[SpineAnimation]
	private string anim_Idle;
	/// <summary>
	/// SpineEvent shows a picker of event names from the skeleton on this object; the stored name
	/// must match an event in the Spine data.
	/// </summary>
	[SpineEvent("", "")]
	[Header("=====EVENT ON ANIMATION=====")]
	public string eventName;
	private EventData eventData;
	private string currentAnim;
	[Header("=====SETTING CONTROLLER=====")]
	public float forceBoom;
	[Header("=====TIME DELAY=====")]
	public float timeDelayAttackStart;
	public float timeDelayAttack;
	[SerializeField]
	[Header("=====SETTING CONTROLLER=====")]
	private bool fireLeft;
	[SerializeField]
	private bool attackNotFollowCam;
	private bool checkOnBecameVisible;
	private Transform txtEff;

	// Methods

	/// <summary>
	/// Faces the side it fires to (the art faces left) and attacks at once when it does not wait
	/// to be seen.
	/// </summary>
	private void Start()
	{
		this.GetTxtEff();
		this.eventData = this.skeleton.skeleton.Data.FindEvent(this.eventName);
		this.skeleton.state.Event += this.HandleAnimationStateEvent;
		this.skeleton.Skeleton.FlipX = !this.fireLeft;
		this.SetAnimation(this.anim_Idle, true, 1f, null);
		if (this.attackNotFollowCam)
		{
			base.InvokeRepeating("EnemyAttack", this.timeDelayAttackStart, this.timeDelayAttack);
		}
	}

	/// <summary>
	/// With the optional arguments omitted, the animation plays once at normal speed with no
	/// completion callback.
	/// </summary>
	private void SetAnimation(string nameAnim, bool loop = false, float timeScale = 1f, Action _callback = null)
	{
		if (this.currentAnim != nameAnim && this.currentAnim != this.anim_Die)
		{
			this.currentAnim = nameAnim;
			TrackEntry trackEntry = this.skeleton.state.SetAnimation(0, nameAnim, loop);
			trackEntry.TimeScale = timeScale;
			if (_callback != null)
			{
				trackEntry.Complete += delegate(TrackEntry track)
				{
					_callback();
				};
			}
		}
	}

	private void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
	{
		if (e.Data.Name == this.eventName)
		{
			this.ThrowBomb();
		}
	}

	private void EnemyAttack()
	{
		if (this.currentAnim != this.anim_Attack && this.currentAnim != this.anim_Die)
		{
			this.SetAnimation(this.anim_Attack, false, 1f, this.OnCompletedAttack);
		}
	}

	private void OnCompletedAttack()
	{
		if (this.currentAnim != this.anim_Die)
		{
			this.SetAnimation(this.anim_Idle, true, 1f, null);
		}
	}

	private void ThrowBomb()
	{
		GameObject bomb = PoolLoader.Instance.PoolBullet.spawnObject(EnumType.BulletEnemy8.ToString(), this.transBomb, this.transBomb.localPosition, Quaternion.identity);
		if (bomb != null)
		{
			bomb.SetActive(true);
			BulletCtr bulletCtr = bomb.GetComponentInChildren<BulletCtr>();
			if (bulletCtr != null)
			{
				bulletCtr.Init(this.forceBoom, this);
			}
		}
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
	/// In the editor, the Scene view camera also counts for visibility, so this can fire
	/// differently than on a device.
	/// </summary>
	private void OnBecameInvisible()
	{
		if (!this.attackNotFollowCam && this.checkOnBecameVisible)
		{
			this.checkOnBecameVisible = false;
			base.CancelInvoke("EnemyAttack");
		}
	}

	/// <summary>
	/// Seen, it attacks after timeDelayAttackStart and then every timeDelayAttack.
	/// </summary>
	private void OnBecameVisible()
	{
		if (!this.attackNotFollowCam && !this.checkOnBecameVisible)
		{
			this.checkOnBecameVisible = true;
			base.InvokeRepeating("EnemyAttack", this.timeDelayAttackStart, this.timeDelayAttack);
		}
	}

	/// <summary>
	/// Dies once: it stops attacking, counts as killed, and is taken out when its die animation
	/// completes.
	/// </summary>
	private void SetPostEventDead()
	{
		if (this.currentAnim != this.anim_Die)
		{
			base.CancelInvoke("EnemyAttack");
			GameController.Instance.checkEnemyInstantiable(base.gameObject, true);
			this.SetAnimation(this.anim_Die, false, 1f, this.DisableEnemy);
		}
	}
}
