using System;
using System.Collections;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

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
	[Header("Skin")]
	public SkeletonAnimation characterSke;
	public SkeletonAnimation enemySke;
	public CharacterData characterData;
	public SkinData characterSkinData = new SkinData();
	public SkinData creepSkinData = new SkinData();
	public SkinData levelData = new SkinData();
	public SkeletonDataAsset[] characterList;
	public SkeletonDataAsset[] creepSkinList;
	public SkeletonDataAsset[] bossSkinList;
	[Header("Map")]
	public GameObject[] listMapPrefab;
	[Header("Sound")]
	[SerializeField]
	private AudioClip upgradeClip;
	/// <summary>
	/// What a rewarded ad's result does; the UI sets it before asking for the ad.
	/// </summary>
	public Action<bool> admobResultRewardeAction;
	private bool isFighting;
	public override void Awake() {
		base.Awake();
		CalculateCameraSize();
		GetGameLevel();
		EventManager.StartListening("HomeGame", () => SceneManager.LoadScene(SceneName.MAIN_MENU));
	}
	private void OnDisable() {
		StopAll();
	}
	public void StopAll() {
		StopAllCoroutines();
		isFighting = false;
	}
	/// <summary>
	/// Loads the saved level and character and starts the level's first step.
	/// </summary>
	private void GetGameLevel() {
		currentGameLevel = PlayerPrefs.GetInt(Constants.KEY_LEVEL, 1);
		currentGameStepOfLevel = 1;
		enemyLevel = (currentGameLevel - 1) * ConstDefine.AMOUNT_STEP + currentGameStepOfLevel;
		characterCurrentExp = PlayerPrefs.GetInt(ConstDefine.KEY_CHARACTER_EXP, 0);
		CharacterLevelUp(PlayerPrefs.GetInt(ConstDefine.KEY_CHARACTER_LEVEL, 1));
		SetFightNextStep();
		EventManager.TriggerEvent(EventID.UpdateStickClashModeGameLevel.ToString());
	}
	private void UpdateCharacterInfo() {
		EventManager.TriggerEvent(EventID.UpdateStickClashModeCharacterLevel.ToString());
	}
	private void UpdateEnemyInfo() {
		EventManager.TriggerEvent(EventID.UpdateStickClashModeEnemyLevel.ToString());
	}
	private void CalculateCameraSize() {
		screenHeightInUnits = Camera.main.orthographicSize * 2f;
		screenWidthInUnits = screenHeightInUnits * Camera.main.aspect;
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
	/// <summary>
	/// The enemy of the step: the boss on the last step, the creep before it.
	/// </summary>
	public EnemyStickClashController CurrentEnemy() {
		return levelMode == LevelMode.BOSS ? bossController : enemyController;
	}
	/// <summary>
	/// The character a quarter of the screen left of the centre, the step's enemy a quarter right,
	/// the other enemy hidden.
	/// </summary>
	private void SetStartPosCharacter() {
		float posX = screenWidthInUnits / 4f;
		characterBoyController.transform.position = new Vector2(-posX, characterBoyController.transform.position.y);
		enemyController.gameObject.SetActive(levelMode == LevelMode.NORMAL);
		bossController.gameObject.SetActive(levelMode == LevelMode.BOSS);
		EnemyStickClashController enemy = CurrentEnemy();
		enemy.transform.position = new Vector2(posX, enemy.transform.position.y);
		enemy.Init();
		characterBoyController.AnimationChar(AnimationDefine.ANIMATION_CHAR_IDLE, true);
	}
	/// <summary>
	/// Both fighters attack; the stronger side wins once the attack has played.
	/// </summary>
	public void Fight() {
		if (isFighting || isWin || isLose) {
			return;
		}
		isFighting = true;
		SetTimeCheckWin();
		characterBoyController.AnimationChar(AnimationDefine.ANIMATION_CHAR, false);
		CurrentEnemy().Fight();
		StartCoroutine(DelayCheckWin(timeCheckWin));
	}
	private void SetFightNextStep() {
		levelMode = currentGameStepOfLevel == ConstDefine.AMOUNT_STEP ? LevelMode.BOSS : LevelMode.NORMAL;
		enemyStrength = enemyLevel * ConstDefine.STRENGTH_PER_LEVEL;
		isWin = false;
		isLose = false;
		SetStartPosCharacter();
		CurrentEnemy().DelayFightNextStep();
		UpdateCharacterInfo();
		UpdateEnemyInfo();
	}
	private IEnumerator DelayCheckWin(float timeAttack) {
		yield return new WaitForSeconds(timeAttack);
		CheckWin();
	}
	private void SetTimeCheckWin() {
		timeCheckWin = levelMode == LevelMode.BOSS ? timePlayAttackBoss : timePlayAttackEnemy;
	}
	private void CheckWin() {
		isFighting = false;
		if (characterStrength > enemyStrength) {
			isWin = true;
			CharacterEarnExp();
			EventManager.TriggerEvent(EventID.StickClashModeWinStep.ToString());
			StartCoroutine(DelayNextStep());
		}
		else {
			isLose = true;
			EventManager.TriggerEvent(EventID.StickClashModeLose.ToString());
		}
	}
	/// <summary>
	/// A won step goes on to the next one; after the last step the level is complete, its coins are
	/// earned and the next level is saved.
	/// </summary>
	private void NextStep() {
		if (currentGameStepOfLevel < ConstDefine.AMOUNT_STEP) {
			currentGameStepOfLevel++;
			EnemyLevelUp();
			SetFightNextStep();
			EventManager.TriggerEvent(EventID.StickClashModeNextStep.ToString());
		}
		else {
			EarnCoin();
			PlayerPrefs.SetInt(Constants.KEY_LEVEL, currentGameLevel + 1);
			EventManager.TriggerEvent(EventID.StickClashModeWinLevel.ToString());
		}
	}
	private IEnumerator DelayNextStep() {
		yield return new WaitForSeconds(1f);
		NextStep();
	}
	/// <summary>
	/// Starts the saved level again: the next one after a completed level, the same after a loss.
	/// </summary>
	public void GenerateLevel() {
		EventID eventId = isWin ? EventID.StickClashModeNextLevel : EventID.StickClashModeReplayLevel;
		StopAll();
		GetGameLevel();
		EventManager.TriggerEvent(eventId.ToString());
	}
	public int GetStepCoinByLevel(int level) {
		return level * ConstDefine.COIN_PER_LEVEL;
	}
	public int GetUpgradeCoin() {
		return characterLevel * ConstDefine.COIN_UPGRADE_PER_LEVEL;
	}
	public bool CheckCoinUpgrade() {
		return DataStickClashController.Instance().Coin >= GetUpgradeCoin();
	}
	/// <summary>
	/// Pays the upgrade and raises the character one level; without enough coins nothing changes.
	/// </summary>
	public void UpgradeButtonClick() {
		if (DataStickClashController.Instance().SpendCoin(GetUpgradeCoin())) {
			Upgrade(characterLevel + 1);
		}
	}
	/// <summary>
	/// Callers that leave out isLevelUp pass false.
	/// </summary>
	public void Upgrade(int level , bool isLevelUp = false) {
		int count = level - characterLevel;
		CharacterLevelUp(level);
		StartCoroutine(NumberUp(count));
		StartCoroutine(DelayUpgradeSound());
		if (isLevelUp) {
			EventManager.TriggerEvent(EventID.StickClashCharacterLevelUp.ToString());
		}
		UpdateCharacterInfo();
	}
	/// <summary>
	/// The character's info pops once for each level gained.
	/// </summary>
	private IEnumerator NumberUp(int count) {
		for (int i = 0; i < count; i++) {
			characterInfoObject.localScale = Vector3.one * 1.2f;
			yield return new WaitForSeconds(0.1f);
			characterInfoObject.localScale = Vector3.one;
			yield return new WaitForSeconds(0.1f);
		}
	}
	private IEnumerator DelayUpgradeSound() {
		yield return new WaitForSeconds(0.1f);
		UpgradeSound();
	}
	private void UpgradeSound() {
		SoundManager.Ins.PlaySound(upgradeClip);
	}
	private void EnemyLevelUp() {
		enemyLevel++;
	}
	private void CharacterLevelUp(int level) {
		characterLevel = level;
		characterStrength = level * ConstDefine.STRENGTH_PER_LEVEL;
		characterMaxExpOfLevel = level * ConstDefine.EXP_PER_LEVEL;
		PlayerPrefs.SetInt(ConstDefine.KEY_CHARACTER_LEVEL, level);
	}
	/// <summary>
	/// A won step gives experience by the enemy's level; each full bar is a level up.
	/// </summary>
	private void CharacterEarnExp() {
		characterCurrentExp += enemyLevel * ConstDefine.EXP_PER_ENEMY_LEVEL;
		while (characterCurrentExp >= characterMaxExpOfLevel) {
			characterCurrentExp -= characterMaxExpOfLevel;
			Upgrade(characterLevel + 1, true);
		}
		PlayerPrefs.SetInt(ConstDefine.KEY_CHARACTER_EXP, characterCurrentExp);
	}
	private void EarnCoin() {
		DataStickClashController.Instance().GainCoin(GetStepCoinByLevel(currentGameLevel));
	}
	public void SetBoxAnimation(string name, bool loop, float time = 1) {
		if (currentBoxAnimState == name) {
			return;
		}
		boxSkeleton.AnimationState.SetAnimation(0, name, loop).TimeScale = time;
		currentBoxAnimState = name;
	}
	private IEnumerator CloseBox() {
		SetBoxAnimation("close", false);
		yield return new WaitForSeconds(1f);
		SetBoxAnimation("idle", true);
	}
	private IEnumerator OpenBox() {
		SetBoxAnimation("open", false);
		yield return new WaitForSeconds(1f);
		SetBoxAnimation("idle_open", true);
	}
}
