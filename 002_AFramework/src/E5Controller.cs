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

	// Methods

	public void SetDelayStart(int time) { }

	private void SetStart() { }

	private void Start() { }

	public void SetAnimation(string name, bool loop, float time) { }

	public void SetAnimationAttack() { }

	/// <summary>
	/// FixedUpdate runs on the fixed physics step rather than once per frame, so Rigidbody2D forces
	/// and velocity changes belong here.
	/// </summary>
	private void FixedUpdate() { }

	private void PlayerSound() { }

	private void Update() { }

	private void AttackBomb() { }

	private void CheckFlip() { }

	public Vector2 Vector2FromAngle(float angle)
	{
		return default(Vector2);
	}

	private void OnCollisionEnter2D(Collision2D coll) { }

	public void TakeDameByPlayer(object[] _value) { }

	private void DisableEnemy() { }

	private void GetTxtEff() { }

	private void SetPostEventDead() { }
}
