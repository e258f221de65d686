using System;
using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;

public partial class E3Controllor : MonoBehaviour
{
	/// <summary>
	/// LotusBud overrides the inspector delays: 2.5 s before the first attack roll, and a nonzero
	/// countdown it runs through until then.
	/// </summary>
	private void Start()
	{
		this.GetTxtEff();
		if (EnemyName.LotusBud == this.enemyName)
		{
			this.timeDelayAttackStart = 2.5f;
			this.timeDelayAttack = 2f;
		}
		this.eventData = this.skeleton.skeleton.Data.FindEvent(this.eventName);
		this.skeleton.state.Event += this.HandleAnimationStateEvent;
		// Gem enemies react to the Bomb event in place of the inspector event name.
		if (this.isEnemyGem)
		{
			this.eventName = EventName.Bomb;
			this.eventData = this.skeleton.skeleton.Data.FindEvent(this.eventName);
		}
		// Forces a speed of 0.4 toward transEnd whatever the inspector holds. At a 0.02 s fixed step each call
		// moves 0.4 × 0.02 = 0.008 units.
		this.speed = -0.4f;
		this.SetAnimation(this.anim_Run, true, 1f, null);
		base.StartCoroutine(this.DelayAttack(this.timeDelayAttackStart));
	}

	private void FixedUpdate()
	{
		this.EnemyMove();
		this.EnemyAttack();
	}

	/// <summary>
	/// Runs toward transEnd while the attack countdown runs; a due or running attack holds the
	/// enemy still.
	/// </summary>
	private void EnemyMove()
	{
		if (this.timeDelayAttack <= 0f || this.currentAnim != this.anim_Run)
		{
			this.checkMoveToEnd = false;
		}
		else
		{
			this.checkMoveToEnd = true;
		}
		if (this.checkMoveToEnd)
		{
			Vector3 position = new Vector3((this.transform.position.x <= this.transEnd.position.x) ? (this.transform.position.x - this.speed * Time.fixedDeltaTime) : (this.transform.position.x + this.speed * Time.fixedDeltaTime), this.transform.position.y, this.transform.position.z);
			this.transform.position = position;
			this.CheckFlip();
		}
	}

	/// <summary>
	/// The int overload of Random.Range excludes the upper bound, so the delay is 2, 3 or 4
	/// seconds. A wait of zero or less rolls at once, so no attack starts on the stale delay.
	/// </summary>
	private IEnumerator DelayAttack(float _timeDelayStart = 0f)
	{
		if (_timeDelayStart > 0f)
		{
			yield return new WaitForSeconds(_timeDelayStart);
		}
		this.timeDelayAttack = UnityEngine.Random.Range(2, 5);
		this._timeDelayAttack = this.timeDelayAttack;
	}

	/// <summary>
	/// Counts the delay down, then starts the attack once. After that currentAnim equals
	/// anim_Attack, so neither branch runs until the attack completes.
	/// </summary>
	private void EnemyAttack()
	{
		if (this.timeDelayAttack > 0f && this.currentAnim != this.anim_Attack && this.currentAnim != this.anim_Die)
		{
			this.timeDelayAttack -= Time.fixedDeltaTime;
			if (this.timeDelayAttack < -0.5f)
			{
				UnityEngine.Debug.Log("Error Attack! Enemy3");
				this.timeDelayAttack = 0f;
			}
		}
		else if (this.timeDelayAttack <= 0f && this.currentAnim != this.anim_Attack && this.currentAnim != this.anim_Die)
		{
			this.SetAnimation(this.anim_Attack, false, 1f, delegate
			{
				this.OnCompletedAttack();
			});
		}
	}

	/// <summary>
	/// After death this does nothing, so an attack completing cannot restart running.
	/// </summary>
	private void OnCompletedAttack()
	{
		if (this.currentAnim == this.anim_Die)
		{
			return;
		}
		UnityEngine.Debug.Log("Complete attack");
		this.SetAnimation(this.anim_Run, true, 1f, null);
		// timeDelayAttack is at or below zero here, so the wait is immediate before a new 2–4 s
		// delay is rolled.
		base.StartCoroutine(this.DelayAttack(this.timeDelayAttack));
	}

	private void CheckFlip()
	{
		this.skeleton.Skeleton.FlipX = (this.transform.position.x <= this.transEnd.position.x);
	}

	/// <summary>
	/// Requests for the animation already playing are ignored. Once anim_Die is set, no other
	/// animation can replace it.
	/// </summary>
	private void SetAnimation(string nameAnim, bool loop = false, float timeScale = 1f, Action _callback = null)
	{
		if (this.currentAnim != nameAnim && this.currentAnim != this.anim_Die)
		{
			this.skeleton.AnimationName = nameAnim;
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

	/// <summary>
	/// Only the event matching the current eventName throws a bomb. Damage and death switch
	/// eventName, which changes what triggers this.
	/// </summary>
	private void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e)
	{
		if (e.Data.Name == this.eventName)
		{
			this.ThrowBomb();
		}
	}

	private void ThrowBomb()
	{
		GameObject bomb = PoolLoader.Instance.PoolBullet.spawnObject(EnumType.BulletEnemy3.ToString(), this.transBomb, this.transBomb.localPosition, Quaternion.identity);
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

	/// <summary>
	/// LotusBud takes hits only while running, not during attack or death.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D coll)
	{
		if (this.enemyName == EnemyName.LotusBud && this.currentAnim != this.anim_Run)
		{
			return;
		}
		// Only objects on layer 12 tagged Item count. The array sent is [enemy name, bullet type,
		// bullet].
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
	/// _value[2] must be a StopBulletCtr for SlipBullet and a BulletCtr otherwise. A mismatched
	/// type makes the direct cast throw.
	/// </summary>
	public void TakeDameByPlayer(object[] _value)
	{
		if (_value.Length > 0)
		{
			EnemyType enemyType = GameController.Instance.typeOfEnemyDead((EnemyName)_value[0]);
			BulletType bulletType = (BulletType)_value[1];
			int damage = GameController.Instance.dameOfBullet(this.enemyName, bulletType);
			if (bulletType == BulletType.SlipBullet)
			{
				StopBulletCtr stopBulletCtr = (StopBulletCtr)_value[2];
				if (stopBulletCtr == null)
				{
					return;
				}
				stopBulletCtr.checkDes = true;
			}
			else
			{
				BulletCtr bulletCtr = (BulletCtr)_value[2];
				if (bulletCtr == null)
				{
					return;
				}
				bulletCtr.checkDes = true;
			}
			// Box-type enemies and LotusLeaves lose no HP. They hand the hit to a parent's
			// BoxEvent handler, and none is required.
			if (EnemyType.N_Box == enemyType || this.enemyName == EnemyName.LotusLeaves)
			{
				if (this.timeDelayAttack > 0f)
				{
					SoundManager.Instance.audioSfxEnemyTakeDameOfBullet(_value);
				}
				this.eventName = EventName.DestroyConer;
				this.eventData = this.skeleton.skeleton.Data.FindEvent(this.eventName);
				base.SendMessageUpwards("BoxEvent", this, SendMessageOptions.DontRequireReceiver);
				return;
			}
			// Tutorial enemies and Bomb take no HP damage.
			if (!GameController.Instance.listEnemyInTutorial.Contains(this))
			{
				if (this.enemyName == EnemyName.Bomb)
				{
					return;
				}
				if (!this.CheckHitByGuass(_value))
				{
					EnemyHpCtr hpCtr = base.gameObject.GetComponent<EnemyHpCtr>();
					if (hpCtr != null)
					{
						hpCtr.HpDown(damage, this.enemyName, this.txtEff.localPosition, _value);
					}
				}
			}
		}
	}

	private void DisableEnemy()
	{
		ItemCtr item = base.gameObject.GetComponent<ItemCtr>();
		if (item != null)
		{
			item.ItemTakenOut();
		}
		else
		{
			GameController.Instance.destroyNormalBox(this.enemyName, base.gameObject);
			PoolLoader.Instance.PoolItem.despawnObject(base.gameObject);
		}
	}

	private void GetTxtEff()
	{
		if (this.txtEff == null)
		{
			Transform txtPosAll = base.gameObject.transform.Find("TxtPosAll");
			if (txtPosAll != null)
			{
				this.txtEff = txtPosAll.Find("TxtPos");
			}
		}
	}

	/// <summary>
	/// No bullet of the game hits by Gauss, so every hit that reaches here takes HP.
	/// </summary>
	private bool CheckHitByGuass(object[] _value)
	{
		return false;
	}

	/// <summary>
	/// Dies once; when the die animation completes the enemy is taken out. From here the event
	/// handler reacts to EnemyDead.
	/// </summary>
	private void SetPostEventDead()
	{
		if (this.currentAnim != this.anim_Die)
		{
			this.eventName = EventName.EnemyDead;
			this.eventData = this.skeleton.skeleton.Data.FindEvent(this.eventName);
			GameController.Instance.checkEnemyInstantiable(base.gameObject, true);
			this.SetAnimation(this.anim_Die, false, 1f, delegate
			{
				this.DisableEnemy();
			});
		}
	}

	public EnemyName enemyName;

	[Header("Element")]
	[SerializeField]
	private SkeletonAnimation skeleton;

	[Header("Transform")]
	[SerializeField]
	private Transform transStart;

	[SerializeField]
	private Transform transEnd;

	[SerializeField]
	private Transform transBomb;

	[Header("SpineAnimation")]
	[SpineAnimation]
	[SerializeField]
	private string anim_Attack;

	[SpineAnimation]
	[SerializeField]
	private string anim_Die;

	[SpineAnimation]
	[SerializeField]
	private string anim_Run;

	[SpineAnimation]
	[SerializeField]
	private string anim_Run2;

	[Header("Atribute")]
	[SerializeField]
	private float speed;

	[Header("SpineEvent")]
	[SpineEvent]
	public string eventName;

	private Spine.EventData eventData;

	[Header("TimeDelayAttack")]
	public float timeDelayAttackStart;

	public float timeDelayAttack;

	[Header("VFX")]
	[SerializeField]
	private GameObject vfx_BubbleStream;

	[Header("isEnemyGem")]
	[SerializeField]
	private bool isEnemyGem;

	private float _timeDelayAttack;

	private bool checkMoveToEnd = false;

	private string currentAnim;

	private Transform txtEff;

	[Header("BulletType4")]
	public float forceBoom = 3f;
}
