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

	// Methods

	private void Start() { }

	/// <summary>
	/// With the optional arguments omitted, the animation plays once at normal speed with no
	/// completion callback.
	/// </summary>
	private void SetAnimation(string nameAnim, bool loop = false, float timeScale = 1f, Action _callback = null) { }

	private void HandleAnimationStateEvent(TrackEntry trackEntry, Spine.Event e) { }

	private void EnemyAttack() { }

	private void OnCompletedAttack() { }

	private void ThrowBomb() { }

	private void OnCollisionEnter2D(Collision2D coll) { }

	public void TakeDameByPlayer(object[] _value) { }

	private void DisableEnemy() { }

	private void GetTxtEff() { }

	/// <summary>
	/// In the editor, the Scene view camera also counts for visibility, so this can fire
	/// differently than on a device.
	/// </summary>
	private void OnBecameInvisible() { }

	private void OnBecameVisible() { }

	private void SetPostEventDead() { }
}
