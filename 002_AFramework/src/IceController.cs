/*
 * Drives a 2D physics character that is steered from outside through Move. Move eases the
 * rigidbody's horizontal velocity toward move * 10 and flips facing by negating localScale.x. It
 * jumps with an impulse only when grounded. Each FixedUpdate re-checks the ground first and then
 * chooses the Idle, Run, Push or jump-down animation. Collision and trigger callbacks also write
 * m_Grounded and onAir, and they handle moving platforms, key pickup, the magnet and death. Death,
 * revive and the door sequence are chained through Invoke, coroutines and DOTween callbacks, so
 * their delays set the order of events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class IceController : SingletonMonoBehaviour<IceController> {

	[Header("AnimationControl")]
	[SerializeField] private PlayerAnimationController playerAnimationControl;

    [SerializeField] protected Collider2D col;
	[SerializeField] protected Rigidbody2D m_Rigidbody2D;
	[SerializeField] protected MeshRenderer meshRenderer;

	public GameObject arrow;
	public GameObject sang;
	
//speed
	[Header("Speed")]
	[SerializeField][Range(0, 1f)] private float m_MovementSmoothing = 0.05f;    // How much to smooth out the movement
    /// <summary>
    /// Copied from m_MovementSmoothing in Start and used as the SmoothDamp smooth time in Move;
    /// larger values make the character reach its target speed more slowly.
    /// </summary>
    public float currentMovementSmoothing;

    [SerializeField][Range(1f, 10f)] private float maxSpeed;
	[SerializeField][Range(1f, 10f)] private float minSpeed;

	[SerializeField] [Range (1f, 10f)] private float normalSpeed;
	public bool canMove;
	public bool isAboveBox;
	/// <summary>
	/// Applied as the time scale of animation track 0 while running; Start sets it to 1, which is
	/// normal playback speed.
	/// </summary>
	private float timeScaleRunAnim;
	private float runSpeed;
	
	private Vector3 velocity ;

	//jump
	[Header("Jump")]
	[SerializeField] private float m_JumpForce = 25f;							
	public bool canJump;
	public bool isJumping;
	public bool isJumpDown;  
	private bool jump;
	/// <summary>
	/// Set true when a Ground collision ends and false when one begins or after the jump-down
	/// animation fires; it drives the timer in SetTimeJumpDown.
	/// </summary>
	private bool onAir;
	/// <summary>
	/// Time of the last physics step spent not in the air; the jump-down check measures air time
	/// from here.
	/// </summary>
	float timeJumpDown;

	//wall
	[Header("Obstacle")]
	protected Vector3 hs;
	Vector3 targetVelocity;
	
	
	
	//Revive
	public bool isDead;
	 
	

	[Header("AirControl")]
	[SerializeField] private bool m_AirControl = true;	
	[SerializeField] private float horizontalMove;						 
								
	[Header("GroundLayer")]
	[SerializeField] private LayerMask  m_WhatIsGround;
	[SerializeField] private Transform m_GroundCheck;
	protected bool m_Grounded; 

	

	private bool m_FacingRight = true; 

	// PUSH
	[Header("Push")]
	public bool isObstaclePush = false;
	[SerializeField] private LayerMask whatIsObstaclePush;
	[Header("Key")]
	public bool hasKey;
	[Header("Know")]
	public Transform posPet;
	[Header("Magnet")]
	public GameObject Magnet;
	
	public bool isDoor;
	private bool isWin;

	[SerializeField] private TargetBoxDetech targetBoxDetech;

	[SerializeField] private GameObject handObject;

	[SerializeField] private float pushOffset;

	/// <summary>
	/// While true, Jump adds no impulse; it is cleared 0.3 s after a jump.
	/// </summary>
	private bool forceJump;
	private bool audioJump;

	public override void Awake()
	{
		base.Awake();
		canMove = true;
	}

	private void Start()
	{
		currentMovementSmoothing = m_MovementSmoothing;
		timeScaleRunAnim = 1f;
		// GetMoveSpeed also assigns runSpeed, so this ends with runSpeed equal to maxSpeed.
		runSpeed = GetMoveSpeed();
	}

	void Update () {
  

    }


    /// <summary>
    /// Ground is checked before the animation is chosen so the animation uses this step's grounded
    /// state.
    /// </summary>
    void FixedUpdate () {
		CheckGround ();
		SetAnimationWithVelocity ();
		
    }

	public void SetSortingOrder(bool toLower = true) {
		meshRenderer.sortingLayerName =toLower ?"Lower":"ForeGround";
	}
	


	/// <summary>
	/// An obstacle of whatIsObstaclePush within pushOffset in front of the box detector, while
	/// the player runs on the ground, is pushed: the hand shows and the push animation plays.
	/// </summary>
	void CheckObstalePush(){
		Vector2 direction = m_FacingRight ? Vector2.right : Vector2.left;
		RaycastHit2D hit = Physics2D.Raycast(targetBoxDetech.transform.position, direction, pushOffset, whatIsObstaclePush);
		// The 0.1 threshold matches the run threshold in SetAnimationWithMove, so pushing only
		// shows while the player actually moves along the ground.
		isObstaclePush = hit.collider != null && m_Grounded && Mathf.Abs(m_Rigidbody2D.velocity.x) > 0.1f;
		handObject.SetActive(isObstaclePush);
	}

	void CheckGround () {
		bool wasGrounded = m_Grounded;
		// Starts from false so that grounded means at least one collider other than this object
		// overlaps the circle in this step.
		m_Grounded = false;
		Collider2D[] colliders = Physics2D.OverlapCircleAll (m_GroundCheck.position, 1.3f, m_WhatIsGround);
		for (int i = 0; i < colliders.Length; i++) {
			if (colliders [i].gameObject != gameObject) {
				m_Grounded = true;
				// Only on the step where the player lands: the double-jump animation and jump
				// bonus effects are cleared once per landing.
				if (!wasGrounded) {
					playerAnimationControl.SetDoubleJumpAnimation (false);
					JumpBonus.Instance.RemoveAllEffectJump ();
				}
			}
		}
	}

	void SetAnimationWithVelocity () {
		
		SetAnimationWithMove();
		CheckJumpDown();
	}

	
	void SetAnimationWithMove () {
		// In the air or when dead the current animation is kept, so jump or death animations are
		// not overwritten.
		if (isDead || !m_Grounded) {
			return;
		}
		// Push takes priority over Run even though both need horizontal speed.
		if (isObstaclePush) {
			playerAnimationControl.SetAnimationState(CharacterState.Push, true);
		} else if (Mathf.Abs(m_Rigidbody2D.velocity.x) > 0.1f) {
			playerAnimationControl.SetAnimationState(CharacterState.Run, true);
			playerAnimationControl.playerSkeleton.AnimationState.GetCurrent(0).TimeScale = timeScaleRunAnim;
		} else {
			playerAnimationControl.SetAnimationState(CharacterState.Idle, true);
		}
	}

	
	public void SetDoorAnimation(string name){
		playerAnimationControl.SetAnimation(name, false, 0f);
	}

//Moving
	public void Move(float move, bool jump){
		// Input is ignored while dead, locked or frozen, but the lines after this block still run.
		if(!isDead && canMove && !GameHandler.IsFreezeGame){
			// Example: move 0.5 gives a target x velocity of 5 and keeps the current y velocity,
			// so gravity and jumps are untouched.
			if (m_Grounded || m_AirControl) {
			// Move
				targetVelocity = new Vector2 (move * 10f, m_Rigidbody2D.velocity.y);
				// velocity holds SmoothDamp's state between calls.
				m_Rigidbody2D.velocity = Vector3.SmoothDamp (m_Rigidbody2D.velocity, targetVelocity, ref velocity, currentMovementSmoothing);
				
				CheckObstalePush();
			
			}
			if (jump == true) {
				JoyStickMove.Instance.JumpAudio();
				Jump ();
			}
			
			

			// A move of exactly 0 keeps the current facing.
			if (move > 0 && !m_FacingRight) {
				Flip();

			}else if(move < 0 && m_FacingRight){
				Flip();
			}
		}
		JoyStickMove.Instance.player = transform;
		CheckAudio();
	}

	private void Jump () {
		// Right after take-off the 1.3-radius ground check can still report grounded, so without
		// this lock a second impulse could be added on a following step.
		if(!forceJump)	
		{
			if(m_Grounded == true) {
				forceJump = true;
				Invoke("IEForceJump",0.3f);
				audioJump = true;
				Invoke("IEForceJump",0.3f);
				m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce), ForceMode2D.Impulse);
				playerAnimationControl.SetJumpAnimation(true);
			}
		}
	}

	/// <summary>
	/// Called by Invoke using its name as a string, so renaming it stops the lock from clearing.
	/// </summary>
	void IEForceJump () {
		forceJump = false;
	}


	void CheckAudio(){
	}
	

	/// <summary>
	/// While grounded this keeps resetting the timestamp; once in the air for more than 1 s it
	/// raises isJumpDown. Example: leaving the ground at t = 10 raises the flag on the first check
	/// after t = 11.
	/// </summary>
	void SetTimeJumpDown (bool offAir) {
		if(offAir == true){
			if(Time.time - timeJumpDown > 1){
				isJumpDown = true;
			}
		}
		else{
			timeJumpDown = Time.time;
		}
	}

	void CheckJumpDown(){
		if(isJumping == false){
			SetTimeJumpDown(onAir);
			if(isJumpDown == true ){
				playerAnimationControl.SetJumpDownAnimation(true);
				
				// The flag and onAir are consumed here so the jump-down animation is triggered once
				// per fall; the next exit from the ground sets onAir again.
				isJumpDown = false;
				onAir = false;
			}
		}
	}

	public void Flip(){

		m_FacingRight = !m_FacingRight;

		

		// Negating scale x mirrors the whole object with its children, where flipping only a
		// sprite would not.
		float scalex = transform.localScale.x;
        scalex *= -1;
		transform.localScale = new Vector3(scalex, transform.localScale.y, transform.localScale.z);
	}

	/// <summary>
	/// Setting isDead blocks Move and stops further enemy contacts from killing again until Revive
	/// clears it.
	/// </summary>
	void CharacterDead(){
		SoundManager.Instance.PlayingSoundAtLocation(gameObject, "Hit", 0.4f,1.5f);
		playerAnimationControl.SetDeadAnimation();
		isDead = true;
		// The method is named as a string, so it must match SetReviveDie exactly.
		Invoke("SetReviveDie",1f);
		
	}
	
	void ShowVFXDead(){
		
		GachaHistoryManager.Instance.CreateVFXDead();
		
		
		gameObject.SetActive(false);
	}

	void SetReviveDie(){
		// Run on the UI manager, as the revive first hides this player's own object.
		GameUIManager.Instance.StartCoroutine(OnDelayRevive());
	}

	/// <summary>
	/// Hides the player and several UI panels for one second, then shows the player again and
	/// revives it; the shop panel is shown again only if it was open before.
	/// </summary>
	IEnumerator OnDelayRevive()
	{
		gameObject.SetActive(false);
		Vibration.Vibrate(30);
		bool shopShown = GameUIManager.Instance.ShopParent.activeSelf;
		GameUIManager.Instance.ShopParent.SetActive(false);
		GameUIManager.Instance.CoinReward.SetActive(false);
		ChestPopupController.Instance.gameObject.SetActive(false);
		GameUIManager.Instance.Soul.SetActive (false);
		GameUIManager.Instance.Paper.SetActive (false);
		yield return new WaitForSeconds(1);
		Vibration.Vibrate(30);
		gameObject.SetActive(true);
		Revive();
		if (shopShown) {
			GameUIManager.Instance.ShopParent.SetActive (true);
		}
	}

	public float GetMoveSpeed(){
		// Assigns runSpeed as a side effect and returns maxSpeed.
		return runSpeed = maxSpeed;
	}
	public void Revive(){

		DungeonColliderController.Instance.ClearBloodCollider();
		isDead = false;
		GameObject vfx_revive = Instantiate<GameObject>(ResourceManager.Instance.arrVFX[18]);
		vfx_revive.transform.position = transform.position;
		// Parenting to the Boss instance makes the effect move with that object.
		vfx_revive.transform.SetParent(Boss.Instance.transform);
		vfx_revive.SetActive(true);

		Invoke(nameof(ShowReviveVFX),0.5f);
	}

	void ShowReviveVFX(){
		GachaHistoryManager.Instance.CreateVFXSmoke();
	}


	/// <summary>
	/// Pauses joystick running for 0.6 s.
	/// </summary>
	IEnumerator waitRun(){
		JoyStickMove.Instance.joyStickRunning = false;
		yield return new WaitForSeconds (0.6f);
		JoyStickMove.Instance.joyStickRunning = true;

	}

    public void SetWithChangePlayer(){
        StartCoroutine(waitRun ());

        isDead = false;
    }
	
	public void OpenDoorrr(){
		// After a 2 s delay, moves BossSefl over 2 s to 10 units right of the door lock, then
		// plays the open-door effect.
		Boss.Instance.BossSefl.transform.DOMoveX(Boss.Instance.posDoorLock.position.x + 10,2f).SetDelay(2f).OnComplete(()=>{
			Inventory.Instance.ShowEffectOpenDoor ();
		});
	}

	/// <summary>
	/// Auto-runs the player for the given time, then disables its box collider and canMove, so it
	/// no longer collides or takes input.
	/// </summary>
	IEnumerator WaitToMoveIntoTheDoor(float time){
		JoyStickMove.Instance.PlayerAutoRunIntoDoor();
		JoyStickMove.Instance.autoRunToDoor = true;
		yield return new WaitForSeconds(time);
		JoyStickMove.Instance.autoRunToDoor = false;
		GetComponent<BoxCollider2D>().enabled = false;
		canMove = false;
	}

	/// <summary>
	/// isDead is set so Move ignores input for the rest of the door sequence.
	/// </summary>
	void MoveCenterDoor(){
	
		isDead = true;
		// After 0.4 s the player moves linearly to TablePlat in 0.8 s, then turns 180° about y and
		// shrinks, each after a 0.5 s delay.
		transform.DOMove(EvmeraTrigger.TablePlat.position,0.8f).SetEase(Ease.Linear).OnComplete(()=>{
			transform.DORotate(new Vector3(0,180,0),0.7f).SetRelative(true).SetDelay(0.5f);
			// Shrinks to 0.8 keeping the facing: a localScale of (-1,1,1) becomes (-0.8,0.8,0.8).
			transform.DOScale(transform.localScale * 0.8f,0.5f).SetDelay(0.5f).OnComplete(()=>{
				Inventory.Instance.OpenBox ();
				// Levels 1, 2 and 3 each add their own follow-up after the box opens; other levels
				// only open the box.
				if (GachaHistoryManager.Instance.level == 1) {
					StepTutorialView.Instance.Hide (0);
				}
				if (GachaHistoryManager.Instance.level == 2) {
					StepTutorialView.Instance.Hide (1);
				}
				if (GachaHistoryManager.Instance.level == 3) {
					HealthControl.Instance.Play ();
				}
				
			});
		}).SetDelay(0.4f);
	}

	public void DelayMoveCenterDoor(){
		Invoke(nameof(MoveCenterDoor), 0.5f);
	}

	

	public void SetWinAnimation(){
		// Below level 2 no win animation plays.
		if(GachaHistoryManager.Instance.level >= 2){
			ChestControl.Instance.PlayWinAnimation();
		}
	}
	

	
	public void CheckMagnet(){
		if(Magnet.activeSelf == true){
			SetMagnet(false);
			Debug.Log("Stop yeild magnet");
		}
	}

	public void SetMagnet(bool active){
		
		Magnet.SetActive(active);
	}

	private void OnCollisionEnter2D(Collision2D other) {
		if(other.transform.CompareTag("MovingPlatform")){
			// As a child of the platform, the player is carried along by the platform's transform.
			transform.parent = other.transform;
		}
		if(other.gameObject.CompareTag("Ground")){
			m_Grounded = true;
			onAir = false;
			playerAnimationControl.SetDoubleJumpAnimation(false);
		}

		if(other.transform.tag == "Key" ){
			Debug.Log(other.transform.name);
			Destroy(other.gameObject);
			// The key object is destroyed on every contact, but the drop and boss activation run
			// only for the first key.
			if(hasKey == false)
			{
				hasKey = true;
				Boss.Instance.StartDropKey();
				Boss.Instance.Head.enabled = true;
				Boss.Instance.BossHandAnimationControl.BossHand.enabled = true;
			}
		}

		if (other.gameObject.CompareTag("MagnetCreamPrefabTag"))
		{
			SetMagnet(true);
		}
		// The isDead check limits this to one death per life.
		if (other.gameObject.CompareTag("Enemy") && !isDead)
		{
			CharacterDead();
		}
	}

	private void OnCollisionStay2D(Collision2D other) {
		if (other.transform.CompareTag ("Box") == true) {

			var mass = other.gameObject.GetComponent<Rigidbody2D> ().mass;
			var size = other.transform.localScale.x - 1;
			// Example: a box of mass 2 and x scale 3 gives slowDown 2 * 2 / 4 = 1, so with a 0.02
			// step the velocity drops by 2% per contact step. A box of scale 1 gives no slowdown.
			var slowDown = mass * size / 4;
			m_Rigidbody2D.velocity = m_Rigidbody2D.velocity - (m_Rigidbody2D.velocity * slowDown * Time.deltaTime);
		}
		if(other.transform.tag == "Wall")
		{
			// Horizontal speed is zeroed on each contact step against a wall; vertical speed is
			// kept so falling and jumping still work.
			m_Rigidbody2D.velocity = new Vector2(0,m_Rigidbody2D.velocity.y);
		}
		if(other.gameObject.CompareTag("MovingGroundPrefabTag"))
		{
			transform.parent = other.transform;
			// Copies the platform's velocity so the player moves with it instead of sliding off.
			m_Rigidbody2D.velocity = other
									.gameObject.GetComponent<Rigidbody2D>().velocity;
		}
	}

	private void OnCollisionExit2D(Collision2D other) {
		if(other.transform.CompareTag("MovingPlatform")){
			transform.parent = null;
		}
		if(other.gameObject.CompareTag("Ground")){
			
			m_Grounded = false;
			// onAir starts the timer used for the jump-down animation.
			onAir = true;
			SetOrderOnExit();
		}
		if (other.transform.CompareTag ("Box") == true) {
			isObstaclePush = false;

		}
		if(other.gameObject.CompareTag("MovingGroundPrefabTag"))
		{
			// Reparents to the platform's own parent rather than to the scene root.
			transform.parent = other.transform.parent;
		}
	}
	private void OnTriggerEnter2D(Collider2D other) {

		if(other.CompareTag("GroundAlpha"))
		{
			// Sorting order drops to 10 inside GroundAlpha areas and returns to 100 when leaving
			// them.
			meshRenderer.sortingOrder = 10;
		}
	
	}

	private void OnTriggerExit2D(Collider2D collision) {
		if(collision.transform.CompareTag("Door")){
            isDoor = false;
        }

		if(collision.CompareTag("GroundAlpha"))
		{
			meshRenderer.sortingOrder = 100;
		}
	}

	void SetOrderOnExit()
	{
		meshRenderer.sortingOrder = 100;
	}
	
}
