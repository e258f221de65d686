using System.Collections;
using Spine.Unity;
using UnityEngine;

public class GameStickClashManager : SingletonMonoBehaviour<GameStickClashManager> {
	public LevelMode levelMode;
	[Header("Level")]
	public int currentGameLevel;
	public int currentGameStepOfLevel;
	public bool isWin;
	public bool isLose;
	public float timePlayAttackEnemy;
	public float timePlayAttackBoss;
	[Header("Box")]
	[SerializeField]
	private SkeletonAnimation boxSkeleton;
	[SerializeField]
	private Transform characterInfoObject;
	[SerializeField]
	private Transform playerAvatarObject;
	private string currentBoxAnimState;
	[Header("Information Config")]
	private float screenHeightInUnits;
	private float screenWidthInUnits;
	/// <summary>
	/// Stats below have private setters, so other scripts can read them but only this class can
	/// change them.
	/// </summary>
	public int characterLevel {
		get;
		private set;
	}
	public int characterCurrentExp {
		get;
		private set;
	}
	public int characterMaxExpOfLevel {
		get;
		private set;
	}
	public int enemyLevel {
		get;
		private set;
	}
	public int characterStrength {
		get;
		private set;
	}
	public int enemyStrength {
		get;
		private set;
	}
	/// <summary>
	/// Also read-only outside this class.
	/// </summary>
	public float timeCheckWin {
		get;
		private set;
	}
	[Header("Prefabs")]
	public CharacterStickClashBoyController characterBoyController;
	public CreepStickClashController enemyController;
	public BossStickClashController bossController;
	public void Awake() {
	}
	private void OnDisable() {
	}
	public void StopAll() {
	}
	private void GetGameLevel() {
	}
	private void UpdateCharacterInfo() {
	}
	private void UpdateEnemyInfo() {
	}
	private void CalculateCameraSize() {
	}
	/// <summary>
	/// Returns the stored value without recomputing it. It reads 0 until something assigns it.
	/// </summary>
	public float GetScreenHeight() {
		return screenHeightInUnits;
	}
	public float GetScreenWidth() {
		return screenWidthInUnits;
	}
	private void SetStartPosCharacter() {
	}
	public void Fight() {
	}
	private void SetFightNextStep() {
	}
	private IEnumerator DelayCheckWin(float timeAttack) {
		return default;
	}
	private void SetTimeCheckWin() {
	}
	private void CheckWin() {
	}
	private void NextStep() {
	}
	private IEnumerator DelayNextStep() {
		return default;
	}
	/// <summary>
	/// Callers that leave out isLevelUp pass false.
	/// </summary>
	public void Upgrade(int level , bool isLevelUp = false) {
	}
	private IEnumerator NumberUp(int count) {
		return default;
	}
	private IEnumerator DelayUpgradeSound() {
		return default;
	}
	private void UpgradeSound() {
	}
	private void EnemyLevelUp() {
	}
	private void CharacterLevelUp(int level) {
	}
	private void CharacterEarnExp() {
	}
	private void EarnCoin() {
	}
	public void SetBoxAnimation(string name, bool loop, float time = 1) {
	}
	private IEnumerator CloseBox() {
		return default;
	}
	private IEnumerator OpenBox() {
		return default;
	}
}
