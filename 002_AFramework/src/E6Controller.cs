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

	// Methods

	private void Start() { }

	public void SetDelayStart(int time) { }

	private void SetStart() { }

	public void SetAnimation(string name, bool loop, float time) { }

	private void Update() { }

	private void PlayerSound() { }

	private void FixedUpdate() { }

	private void CheckFlip() { }

	private void CheckSetAnim() { }

	/// <summary>
	/// Raised only when both objects have non-trigger colliders and at least one has a
	/// non-kinematic Rigidbody2D.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D coll) { }

	public void TakeDameByPlayer(object[] _value) { }

	private void DisableEnemy() { }

	private void GetTxtEff() { }

	private void SetPostEventDead() { }
}
