using System;
using System.Collections;
using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// What every boss shares: its skeleton (skeletonAnimation), body (rb2), health and bar (bossHeath
/// of maxHeath), the player (player), the state of its fight (bossState, isDie once defeated), the
/// intro when the player comes into range, the hits and the defeat. These names serve where a boss
/// reads another (spine, bossSpine, rb2d, currentHp, maxHp, hpMax, isDead, isDied).
/// </summary>
public class BossBase : MonoBehaviour
{
	protected void StartData()
	{
		// The bar's width at start counts as full health, and the starting bossHeath as the
		// maximum. This must run before any damage.
		this.maxHeathWidth = this.heathValue.sizeDelta.x;
		this.maxHeath = this.bossHeath;
		this.SetHeathValueUI();
		// Switches the world into boss mode and hides the banner ad for the fight.
		WorldGameController.Instance.isBossMode = true;
		if (SingletonMono<UIPlayController>.Instance != null)
		{
			SingletonMono<UIPlayController>.Instance.activeStatusAdBanner = false;
			SingletonMono<UIPlayController>.Instance.ActiveAdsBanner(false);
		}
	}

	private void SetHeathValueUI()
	{
		// Width follows the health fraction, clamped to 0..502. With maxHeathWidth 400 and 250 of
		// 1000 health, the width is 100.
		this.heathValue.sizeDelta = new Vector2(Mathf.Clamp(this.maxHeathWidth * (this.bossHeath / this.maxHeath), 0f, 502f), this.heathValue.sizeDelta.y);
	}

	public virtual void TakeDameByPlayer(object[] _value)
	{
		this.SetPlayerDamage();
		// Health never drops below zero and is capped at 5858; boss 9 (the troll) and boss 10 (the
		// robot) have their own caps.
		if (this.enemyName == EnemyName.B9)
		{
			this.bossHeath = Mathf.Clamp(this.bossHeath - 1f * this.playerDamage, 0f, 3738f);
		}
		else if (this.enemyName == EnemyName.B10)
		{
			this.bossHeath = Mathf.Clamp(this.bossHeath - 1f * this.playerDamage, 0f, 6978f);
		}
		else
		{
			this.bossHeath = Mathf.Clamp(this.bossHeath - 1f * this.playerDamage, 0f, 5858f);
		}
		this.SetHeathValueUI();
		this.PlayEffTakeDame();
		this.ShowEffHeathAttack(base.transform, this.playerDamage);
		// A defeated boss is not defeated again by later hits.
		if (this.bossHeath <= 0f && !this.isDie)
		{
			this.DefeatBoss();
		}
	}

	// The damage of the player's hit, also for bosses that read their hits another way.
	protected void SetPlayerDamage()
	{
		// A positive damageTarger overrides the equipped melee weapon's attack.
		if (this.damageTarger > 0)
		{
			this.playerDamage = this.damageTarger;
		}
		else
		{
			this.playerDamage = SingletonMono<DataManager>.Instance.playerData.itemMelee.attack;
		}
	}

	private void ShowEffHeathAttack(Transform _tranTarget, int damage)
	{
		TextUI damageText = (UnityEngine.Object.Instantiate(Resources.Load("Effect_Text", typeof(GameObject))) as GameObject).GetComponent<TextUI>();
		if (damageText != null)
		{
			// A random offset of up to 1 unit in x and y spreads repeated numbers, and z -10.42
			// places the text in front.
			damageText.transform.position = _tranTarget.position + new Vector3(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), -10.42f);
			damageText.ShowDame(damage.ToString());
		}
	}

	protected void PlayEffTakeDame()
	{
		// Integer Random.Range excludes the upper bound, so this picks Player_Attack_Hit1, 2 or 3.
		UnityEngine.Object.Instantiate<GameObject>(Resources.Load("HitEffect/Player_Attack_Hit" + UnityEngine.Random.Range(1, 4).ToString()) as GameObject, base.gameObject.transform.position, Quaternion.identity);
	}

	public virtual void DefeatBoss()
	{
		this.isDie = true;
		this.bossState = BossBase.BossState.Die;
		// Bosses B1 to B5 count toward their kill achievements.
		if (this.enemyName >= EnemyName.B1 && this.enemyName <= EnemyName.B5)
		{
			AchievementInfo.Count(TypeAchievement.KillTheBossB1 + (this.enemyName - EnemyName.B1));
		}
		// The coin reward is optional; the dead event is posted either way.
		if (this.objCoinKillBoss != null)
		{
			this.objCoinKillBoss.SetActive(true);
		}
		this.SetPostEventDead();
	}

	public virtual void SetAnimation(string name, bool loop = true, float time = 1f, Action _callBack = null)
	{
		// Asking for the animation that is already current does nothing, so a loop is not
		// restarted.
		if (this.currentAnimName == name)
		{
			return;
		}
		this.currentAnimName = name;
		if (this.skeletonAnimation != null)
		{
			this.skeletonAnimation.state.SetAnimation(0, name, loop).TimeScale = time;
			// The handler goes on the state's Complete event, which fires when any track entry
			// completes, not only this one; it removes itself there, so it fires once.
			AnimationState.TrackEntryDelegate handler = null;
			handler = delegate (TrackEntry trackEntry)
			{
				this.skeletonAnimation.state.Complete -= handler;
				if (_callBack != null)
				{
					_callBack();
				}
			};
			this.skeletonAnimation.state.Complete += handler;
		}
	}

	public void ChangeColorRed()
	{
		// Tints through the skeleton's RGB; alpha is left as it is.
		this.skeletonAnimation.skeleton.R = 1f;
		this.skeletonAnimation.skeleton.G = 0f;
		this.skeletonAnimation.skeleton.B = 0f;
	}

	public void ChangeColorWhite()
	{
		this.skeletonAnimation.skeleton.R = 1f;
		this.skeletonAnimation.skeleton.G = 1f;
		this.skeletonAnimation.skeleton.B = 1f;
	}

	protected void CheckFlipToPlayer()
	{
		this.CheckFlipToPosTarget(WorldGameController.Instance.player.transform.position.x);
	}

	protected void CheckFlipToPosTarget(float x)
	{
		// flipRight false means the art faces left at scale 1. Either way the boss is turned
		// toward x, and at equal x it faces right.
		if (!this.flipRight)
		{
			if (base.transform.position.x > x)
			{
				this._valueFlip = 1f;
			}
			else
			{
				this._valueFlip = -1f;
			}
		}
		else if (base.transform.position.x > x)
		{
			this._valueFlip = -1f;
		}
		else
		{
			this._valueFlip = 1f;
		}
		// Replaces the whole scale, so any non-unit scale on this transform is lost.
		base.transform.localScale = new Vector3(this._valueFlip, 1f, 1f);
	}

	private void SetPostEventDead()
	{
		TimerEvent.Current.postEvent(EventGame.OnCodesShowHidButtonCommonInGame, null);
	}

	public virtual void SetTriggerPlayerTarget()
	{
		// Plays the intro once, then loops Idle and opens this boss's dialog when the intro
		// completes.
		this.SetAnimation("Animation1", false, 1f, delegate()
		{
			this.SetAnimation("Idle", true, 1f, null);
			if (SingletonMono<UIPlayController>.Instance != null)
			{
				SingletonMono<UIPlayController>.Instance.ShowDialogBoss(this.enemyName);
			}
		});
	}

	// The boss's range is a trigger on its object: the player entering it starts the fight, once.
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (!this.playerTargeted && collision.CompareTag("Player"))
		{
			this.playerTargeted = true;
			this.SetTriggerPlayerTarget();
		}
	}

	// The player's sword or bullet (layer 12, tagged Item), as it hits an enemy, hits the boss's body
	// and is spent; the hit pushes the boss away from it.
	private void OnCollisionEnter2D(Collision2D coll)
	{
		StopBulletCtr sword = coll.gameObject.GetComponent<StopBulletCtr>();
		if (coll.gameObject.layer == 12 && coll.gameObject.tag == TagName.Item && sword != null)
		{
			sword.checkDes = true;
			this.TakeDameByPlayer(this.SwordHit(sword, new Vector2(Mathf.Sign(base.transform.position.x - coll.transform.position.x), 0f)));
		}
	}

	/// <summary>
	/// What a sword hit hands TakeDameByPlayer: the boss's name, the sword's bullet type and the
	/// push away from the sword; a boss that reads its hits another way says so.
	/// </summary>
	protected virtual object[] SwordHit(StopBulletCtr sword, Vector2 push)
	{
		return new object[] { this.enemyName, sword.Type, push };
	}

	protected bool CheckCurrentState(BossBase.BossState state)
	{
		return this.bossState == state;
	}

	protected void ChangeStateBoss(BossBase.BossState state)
	{
		this.bossState = state;
	}

	protected bool IsStunt
	{
		get
		{
			return this.bossState == BossBase.BossState.STUNT;
		}
	}

	// The collider stays a trigger until half a second after the last call, then is solid again.
	protected IEnumerator StopBoxCollider()
	{
		int call = ++this.stopBoxColliderCalls;
		yield return new WaitForSeconds(0.5f);
		if (call == this.stopBoxColliderCalls)
		{
			this.boxCollider2D.isTrigger = false;
		}
	}

	// In a stun the player passes through the boss.
	protected void SetColliderOffAnim()
	{
		this.boxCollider2D.isTrigger = true;
	}

	protected void ReSetColliderOffAnim()
	{
		this.boxCollider2D.isTrigger = false;
	}

	protected void SetStateAction(BossAction action)
	{
		this.stateAction = action;
	}

	// Whether a wall is within a unit on that side.
	protected bool CheckFlipXWall(Vector2 direction)
	{
		return Physics2D.Raycast(base.transform.position, direction, 1f, LayerMask.GetMask("Wall")).collider != null;
	}

	// The boss's name in the sound banks ("Boss_04").
	protected string TypeBoss
	{
		get
		{
			return base.GetType().Name;
		}
	}

	protected bool SpotPlayer
	{
		get
		{
			return this.playerTargeted;
		}
	}

	protected int PlayerLayerMask
	{
		get
		{
			return LayerMask.GetMask("Player");
		}
	}

	protected PlayerController PlayerController
	{
		get
		{
			return PlayerController.instance;
		}
	}

	// The player the boss fights.
	protected GameObject player
	{
		get
		{
			return WorldGameController.Instance.player;
		}
	}

	public EnemyName enemyName;

	[Header("ani setting")]
	public bool flipRight;

	[Header("SkeletonAnimation References")]
	[SerializeField]
	protected SkeletonAnimation skeletonAnimation;

	[Header("Status")]
	[SerializeField]
	protected float bossHeath;

	[SerializeField]
	protected int playerDamage;

	[SerializeField]
	protected RectTransform heathValue;

	[Header("animator")]
	[SerializeField]
	private Animator animator;

	private float maxHeathWidth;

	protected float maxHeath;

	[SerializeField]
	protected Rigidbody2D rb2;

	protected string currentAnimName;

	[Header("Stun Config")]
	[SerializeField]
	protected float timeCountDownStun;

	protected float _timeCountDown;

	[SerializeField]
	[Header("Kill Boss Config")]
	protected GameObject stunObj;

	[SerializeField]
	[Header("Coin Kill Boss")]
	protected GameObject objCoinKillBoss;

	private int damageTarger;

	private float _valueFlip;

	protected BossBase.BossState bossState;

	// Set once the boss is defeated.
	protected bool isDie;

	protected bool playerTargeted;

	[SerializeField]
	protected BoxCollider2D boxCollider2D;

	[SerializeField]
	protected BossDatas bossDatas;

	private int stopBoxColliderCalls;

	private BossAction stateAction;

	// Members bosses 6 to 9 use.

	// The skeleton, its body and its state under the names the later bosses use.
	protected SkeletonAnimation spine
	{
		get
		{
			return this.skeletonAnimation;
		}
	}

	protected Rigidbody2D rb2d
	{
		get
		{
			return this.rb2;
		}
	}

	protected bool isDied
	{
		get
		{
			return this.isDie;
		}
	}

	// The health of the current phase; a new phase starts full again.
	protected float currentHp
	{
		get
		{
			return this.bossHeath;
		}
		set
		{
			this.bossHeath = value;
		}
	}

	protected float maxHp
	{
		get
		{
			return this.maxHeath;
		}
	}

	// Stays true while the boss holds more than half its health; from half down, a landing may
	// show the low-HP banner.
	protected void SetLowHP()
	{
		this.checkLowHP = this.currentHp > this.maxHp / 2f;
	}

	// The end of a phase: the last one defeats the boss. An earlier one shields the boss for
	// timeEventPhase seconds, then the next phase starts with full health.
	protected IEnumerator StartEventPhase()
	{
		if (this.currentPhase >= this.maxPhase)
		{
			this.DefeatBoss();
			yield break;
		}
		this._isHasShield = true;
		yield return new WaitForSeconds(this.timeEventPhase);
		this.currentPhase++;
		this.currentHp = this.maxHp;
		this.SetLowHP();
		this.LowBar.gameObject.SetActive(true);
		this.LowBar.SetPercentHP(this.currentHp, this.maxHp, 2);
		this.HightBar.SetPercentHP(this.currentHp, this.maxHp, 3);
		this._isHasShield = false;
	}

	// Idle between phases, and once defeated it stays.
	protected void CheckPhaseAndSetAnimIdle()
	{
		this.skeletonAnimation.AnimationState.SetAnimation(0, "Idle", !this.isDie);
	}

	// What the boss's flight tweens move: the boss itself.
	protected Transform moveTF
	{
		get
		{
			return base.transform;
		}
	}

	// The warning hitboxes of a boss's lightning patterns, by variant.
	[SerializeField]
	protected GameObject[] ListPrefabDamageHitbox;

	// Spine events go to the handler set here.
	protected AnimationState.TrackEntryEventDelegate HandleAnimEvents
	{
		set
		{
			this.skeletonAnimation.AnimationState.Event += value;
		}
	}

	// The health as a whole number; setting it moves the bar.
	public int HP
	{
		get
		{
			return (int)this.bossHeath;
		}
		set
		{
			this.bossHeath = Mathf.Max(0, value);
			this.SetHeathValueUI();
		}
	}

	protected int HpMax
	{
		get
		{
			return (int)this.maxHeath;
		}
		set
		{
			this.maxHeath = value;
			this.SetHeathValueUI();
		}
	}

	public bool isStun
	{
		get
		{
			return this.bossState == BossBase.BossState.STUNT;
		}
		set
		{
			this.bossState = (value ? BossBase.BossState.STUNT : BossBase.BossState.COMBAT);
		}
	}

	// A hit shows on the boss.
	public void ShowCharacter()
	{
		this.PlayEffTakeDame();
	}

	protected bool isDead
	{
		get
		{
			return this.state_Boss == Boss_State.Dead;
		}
	}

	// A dead boss ends the level.
	protected IEnumerator IEDead()
	{
		yield return null;
		LevelBossController.Instance.EndLevel();
	}

	// A mirror of the boss where it stands, counted.
	protected void SpawnMirror(Vector3 position)
	{
		this.timeAutoSpawn++;
		BossAround.Instance.SpawnMirror(position);
	}

	protected void StateGamePlay(GameplayState _state)
	{
		this.gameplayState = _state;
	}

	protected const string ACTION_ATTACK1 = "ACTION_ATTACK1";

	protected const string ACTION_ATTACK2 = "ACTION_ATTACK2";

	protected const string ACTION_ATTACK3 = "ACTION_ATTACK3";

	protected SkeletonAnimation bossSpine
	{
		get
		{
			return this.skeletonAnimation;
		}
	}

	protected int dame;

	protected float currentSpeed_Boss;

	protected Boss_State currentState;

	protected Boss_State state_Boss;

	protected GameplayState gameplayState;

	// Where a wandering boss heads, inside these heights.
	protected Vector3 targetPosition;

	[SerializeField]
	protected float minPosYBoss;

	[SerializeField]
	protected float maxPosYBoss;

	protected float timeImmunity;

	protected float timeAttack;

	protected float attackHold;

	protected int numAttack;

	protected float timeExitAttack;

	protected int timeAutoSpawn;

	protected int hpMax;

	// The skeleton under the name boss 7 gives it, found on the boss's own object.
	protected SkeletonAnimation obj_skeletonAnimation
	{
		get
		{
			return this.skeletonAnimation;
		}
		set
		{
			this.skeletonAnimation = value;
		}
	}

	protected TrackEntry PlayAnimationSpine(string name, bool loop, int track)
	{
		return this.skeletonAnimation.AnimationState.SetAnimation(track, name, loop);
	}

	protected bool isFlipX
	{
		get
		{
			return this.skeletonAnimation.skeleton.FlipX;
		}
	}

	protected GameObject ObjectPlayer
	{
		get
		{
			return this.player;
		}
	}

	// The point at x, y in the parent's space, in the world.
	protected Vector3 GetWorldPosition(Transform parent, float x, float y)
	{
		return parent.TransformPoint(new Vector3(x, y, 0f));
	}

	// The effect loaded by name plays at the point for the seconds given.
	protected void PlayPsAtPosition(string name, Vector3 position, float time)
	{
		UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate<GameObject>(Resources.Load(name) as GameObject, position, Quaternion.identity), time);
	}

	protected EnemyAI Obj_Enemy;

	protected bool isLoractionPlayer;

	[SerializeField]
	protected ShakeCamera _shakeCamera;

	// The body told of each attack.
	[SerializeField]
	protected MonoBehaviour mainController;

	[SerializeField]
	protected BossBehavior _body;

	[SerializeField]
	protected System.Collections.Generic.List<BossBehavior> _behaviours;

	[SerializeField]
	protected BossSetup _currentSetup;

	// The trigger the player's attacks meet.
	[SerializeField]
	protected GameObject triggerPlayer;

	[SerializeField]
	protected GameController.BossName Name_Boss;

	[SerializeField]
	protected BossHPBar LowBar;

	[SerializeField]
	protected BossHPBar HightBar;

	[SerializeField]
	protected int maxPhase = 1;

	protected int currentPhase = 1;

	[SerializeField]
	protected float timeEventPhase = 2f;

	protected bool checkLowHP = true;

	// A shielded boss ignores hits.
	protected bool _isHasShield;

	protected bool isTouch_Water;

	protected bool isEventAnyTimeWasShown;

	protected float timePlayerTakeDamage;

	// Whether the player plays a boss (no Uzi counter then).
	protected bool isBossPlayer;

	protected bool isGoToUzi;

	protected bool isHitCharge;

	// The states of a boss's fight.
	public enum BossState
	{
		IDLE,
		COMBAT,
		TakeDame,
		STUNT,
		Die
	}
}
