/*
 * Drives a Spine-animated enemy whose movement, death sound and hit handling branch on enemyName.
 * OnEnable and Start choose the target transform and starting position. Update then calls
 * EnemeyMove each frame, which either rolls Accorn and RubberFireBoll sideways at a fixed speed
 * or, while checkMove is set, brings OnionHead down to minY and GuavaFruit to posMove; OnionHead
 * first rises in DelayMove. Player bullets reaching OnCollisionEnter2D become TakeDameByPlayer
 * calls, which either send BoxEvent upward to start the death or pass damage to EnemyHpCtr.
 * currentAnim is shared by all of these, and once anim_die is set SetAnimation refuses any other
 * clip.
 */
using System;
using System.Collections;
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public partial class E4Controller : MonoBehaviour
{
	private void OnEnable()
	{
		this.GetTxtEff();
		if (EnemyName.GuavaFruit == this.enemyName)
		{
			EnemyCtr enemyCtr = base.GetComponent<EnemyCtr>();
			// GuavaFruit needs an EnemyCtr on the same object: that component gets this sprite as
			// its hpDown and supplies transEndMove as the destination.
			enemyCtr.GetTxtEff();
			enemyCtr.hpDown = this.spriteRenderer.transform;
			this.transEnd = enemyCtr.transEndMove;
		}
		else if (EnemyName.Accorn == this.enemyName || EnemyName.GuavaFruit == this.enemyName)
		{
			// Acorn takes its end point from a child named TransEnd under its parent, so it must
			// have a parent.
			this.transEnd = base.gameObject.transform.parent.Find("TransEnd");
		}
	}

	private void OnDisable()
	{
		// Only acorns stop their audio source when disabled.
		if (this.enemyName == EnemyName.Accorn)
		{
			this.audioSource.Stop();
		}
	}

	public void PlayAudio(bool play)
	{
		if (play)
		{
			this.audioSource.Play();
		}
		else
		{
			this.audioSource.Stop();
		}
	}

	private void OnBecameVisible()
	{
		this.isVisible = true;
	}

	private void OnBecameInvisible()
	{
		this.isVisible = false;
	}

	private void Start()
	{
		if (this.enemyName == EnemyName.OnionHead)
		{
			// The starting height is stored before DelayMove raises the onion, so minY is the
			// height it later settles back to.
			this.minY = base.transform.position.y;
			this.posMove = this.transEnd;
			base.StartCoroutine(this.DelayMove(this.delayStart));
		}
		else if (this.enemyName == EnemyName.Accorn)
		{
			if (this.skeleton)
			{
				// Acorn starts at a fixed x at the skeleton's height and rolls right, because its
				// speed is positive.
				base.transform.position = new Vector3(24.587f, this.skeleton.transform.position.y, base.transform.position.z);
				this.SetPos(base.transform.position.y);
				this.speed = 6f;
			}
		}
		else if (this.enemyName == EnemyName.RubberFireBoll)
		{
			if (this.skeleton)
			{
				// The fire ball starts at transEnd's x and rolls left at speed -6.
				base.transform.position = new Vector3(this.transEnd.position.x, this.skeleton.transform.position.y, base.transform.position.z);
				this.SetPos(base.transform.position.y);
				this.speed = -6f;
			}
		}
		else if (this.enemyName == EnemyName.GuavaFruit)
		{
			// GuavaFruit heads for transEnd at once, with no rise first.
			this.posMove = this.transEnd;
			this.checkMove = true;
		}
	}

	private void SetPos(float _y)
	{
		// Assigning a Vector2 converts it to a Vector3 with z = 0, so this also resets depth.
		base.transform.position = new Vector2(base.transform.position.x, _y);
	}

	/// <summary>
	/// Runs from Update and steps by Time.deltaTime: at speed 6 the roll covers 6 units a second.
	/// </summary>
	private void EnemeyMove()
	{
		if (this.enemyName == EnemyName.Accorn || this.enemyName == EnemyName.RubberFireBoll)
		{
			if (this.skeleton)
			{
				Vector3 position = base.transform.position;
				position.x += this.speed * Time.deltaTime;
				// Height follows the skeleton's transform each frame, while x comes only from
				// speed: at speed -6 and 60 fps each frame moves 0.1 units left.
				position.y = this.skeleton.transform.position.y;
				base.transform.position = position;
			}
		}
		else if (this.checkMove)
		{
			// OnionHead settles back down to minY; GuavaFruit moves on to its point.
			Vector3 target = (this.enemyName == EnemyName.OnionHead) ? new Vector3(base.transform.position.x, this.minY, base.transform.position.z) : this.posMove.position;
			// MoveTowards never overshoots, so the step is at most speed × deltaTime and the last
			// one lands on the target.
			base.transform.position = Vector3.MoveTowards(base.transform.position, target, this.speed * Time.deltaTime);
			if (this.enemyName == EnemyName.OnionHead)
			{
				// Inside a 0.01 tolerance the onion snaps exactly to minY, stops moving and plays
				// its down clip.
				if (base.transform.position.y <= this.minY + 0.01f)
				{
					base.transform.position = new Vector2(base.transform.position.x, this.minY);
					this.checkMove = false;
					this.SetAnimation(this.anim_down, false, 1f);
				}
			}
			else if (Vector3.Distance(base.transform.position, this.posMove.position) <= 0.01)
			{
				this.checkMove = false;
				this.SetAnimation(this.anim_idle, false, 1f);
				if (this.enemyName == EnemyName.GuavaFruit)
				{
					EnemyCtr enemyCtr = base.GetComponent<EnemyCtr>();
					// Reaching the point switches the GuavaFruit's EnemyCtr into its second phase.
					enemyCtr.isPhase2 = true;
				}
			}
		}
	}

	/// <summary>
	/// Plays the rise animation and rises to posMove in a fixed 1.2 s, then settles back.
	/// </summary>
	private IEnumerator DelayMove(float timeDelay = 0f)
	{
		this.SetAnimation(this.anim_up, false, 1f);
		base.transform.DOMoveY(this.posMove.position.y, 1.2f, false);
		// The wait matches the tween's duration, so checkMove turns on only after the rise;
		// earlier, EnemeyMove would pull toward minY while the tween still raises it.
		yield return new WaitForSeconds(1.2f);
		this.checkMove = true;
	}

	private void Update()
	{
		this.EnemeyMove();
	}

	private void SetAnimation(string nameAnim, bool loop = false, float timeScale = 1f, Action _callback = null)
	{
		// A repeated request is ignored, so an animation already playing is not restarted.
		if (this.currentAnim != nameAnim && this.currentAnim != this.anim_die)
		{
			this.skeleton.AnimationName = nameAnim;
			this.currentAnim = nameAnim;
			TrackEntry trackEntry = this.skeleton.state.SetAnimation(0, nameAnim, loop);
			trackEntry.TimeScale = timeScale;
			if (_callback != null)
			{
				// Spine raises Complete at the end of every loop, so a looping clip would run the
				// callback repeatedly.
				trackEntry.Complete += delegate(TrackEntry track)
				{
					_callback();
				};
			}
		}
	}

	private void OnCollisionEnter2D(Collision2D coll)
	{
		// Other enemies ignore hits while checkMove is set, so OnionHead can be hit while rising
		// or once settled; acorns and fire balls never set it.
		if (EnemyName.GuavaFruit != this.enemyName && this.checkMove)
		{
			return;
		}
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

	public void TakeDameByPlayer(object[] _value)
	{
		if (_value.Length > 0)
		{
			EnemyType enemyType = GameController.Instance.typeOfEnemyDead((EnemyName)_value[0]);
			BulletType bulletType = (BulletType)_value[1];
			int damage = GameController.Instance.dameOfBullet(this.enemyName, bulletType);
			// Slot 2 is cast to the bullet class matching the type, and checkDes is set on it
			// before any damage is decided.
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
			// For these enemies any hit kills, whatever the damage: BoxEvent goes to this object
			// and its ancestors, and here it runs SetPostEventDead.
			if (EnemyType.N_Box == enemyType || EnemyName.Accorn == this.enemyName || this.enemyName == EnemyName.RubberFireBoll || this.enemyName == EnemyName.GuavaFruit)
			{
				if (this.enemyName == EnemyName.GuavaFruit)
				{
					EnemyCtr enemyCtr = base.GetComponent<EnemyCtr>();
					// EnemyCtr gets the die animation and has curDir zeroed before the death
					// plays.
					enemyCtr.anim_die = this.anim_die;
					enemyCtr.curDir = 0;
				}
				else if (this.enemyName == EnemyName.LotusLeaves)
				{
					this.audioSource.Stop();
				}
				base.SendMessageUpwards("BoxEvent");
				return;
			}
			// Enemies listed for the tutorial take no HP damage.
			if (!GameController.Instance.listEnemyInTutorial.Contains(this))
			{
				if (!this.CheckHitByGuass(_value))
				{
					EnemyHpCtr hpCtr = base.gameObject.GetComponent<EnemyHpCtr>();
					if (hpCtr != null)
					{
						// txtEff comes from GetTxtEff, so the TxtPosAll/TxtPos children must
						// exist.
						hpCtr.HpDown(damage, this.enemyName, this.txtEff.localPosition, _value);
					}
				}
			}
		}
	}

	private void DisableEnemy()
	{
		// An item handles its own removal; otherwise the box is reported to GameController and
		// returned to the pool.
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

	// The hit an acorn, a fire ball or a guava hands on: it dies.
	private void BoxEvent()
	{
		this.SetPostEventDead();
	}

	private void SetPostEventDead()
	{
		// A second hit during the death neither restarts it nor replays the sound.
		if (this.currentAnim != this.anim_die)
		{
			GameController.Instance.checkEnemyInstantiable(base.gameObject, true);
			this.SetAnimation(this.anim_die, false, 1f, delegate
			{
				this.DisableEnemy();
			});
			if (this.enemyName == EnemyName.OnionHead)
			{
				// Onion and acorn stop their own audio before the death clip plays.
				this.PlayAudio(false);
				SoundManager.Instance.OnClipPlay("Esm_Onion_Die");
			}
			else if (this.enemyName == EnemyName.Accorn)
			{
				this.PlayAudio(false);
				SoundManager.Instance.OnClipPlay("UI_FllingBomb");
			}
			else if (this.enemyName == EnemyName.RubberFireBoll)
			{
				SoundManager.Instance.OnClipPlay("Esm_FireBall_Death");
			}
			else if (this.enemyName == EnemyName.GuavaFruit)
			{
				SoundManager.Instance.OnClipPlay("Esm_StoneIdol_Die");
			}
		}
	}

	public EnemyName enemyName;

	[Header("Element")]
	[SerializeField]
	private SkeletonAnimation skeleton;

	[Header("Transform")]
	[SerializeField]
	private Transform transEnd;

	[Header("SpineAnimation")]
	[SpineAnimation]
	[SerializeField]
	private string anim_die;

	[SpineAnimation]
	[SerializeField]
	private string anim_down;

	[SpineAnimation]
	[SerializeField]
	private string anim_idle;

	[SpineAnimation]
	[SerializeField]
	private string anim_up;

	[Header("Atribute")]
	[SerializeField]
	private float speed;

	private float minY;

	private bool checkNoveToEnd = false;

	private bool checkMove = false;

	[Header("VFX")]
	[SerializeField]
	private SpriteRenderer spriteRenderer;

	private Transform posMove;

	[Header("ShowPos")]
	[SerializeField]
	private float delayStart = 2f;

	[SerializeField]
	private AudioSource audioSource;

	private bool isVisible = false;

	private string currentAnim;

	private Transform txtEff;
}
