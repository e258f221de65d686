using System;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The game's central controller, read as instance, Instance, ShareInstance, current and
/// GetInstance(): the settings (music, sound, vibration), whether play runs, the win, revive and
/// respawn of the level, the player's saved data and the goblins collected.
/// </summary>
public class GameController : SingletonMonoBehaviour<GameController>
{
    public const string MusicKey = "Music";
    public const string SoundKey = "Sound";
    public const string VibrateKey = "Vibrate";

    public enum BossName
    {
        Boss1,
        Boss2,
        Boss3,
        Boss4,
        Boss5,
        Boss6,
        Boss7,
        Boss8,
        Boss9
    }

    [Serializable]
    public class PlayerData
    {
        public int level;
    }

    [Serializable]
    public class DataPrefab
    {
        public GameObject vfxNomarBossAcqriousLighting;
    }

    public bool isPlaying = true;
    public int currentPlayerId;
    public int SceneName;
    public PlayerData playerData = new PlayerData();
    public DataPrefab dataPrefab = new DataPrefab();
    public PoolManager poolManager;
    public List<MonoBehaviour> listEnemyInTutorial = new List<MonoBehaviour>();

    // The enemies killed in this level, for its missions.
    public List<GameObject> listEnemyDead = new List<GameObject>();
    public SkeletonAnimation spiderSkeleton;

    [SerializeField] private GameObject smokeRun;

    // The enemies that count as boxes when hit, and what a player's bullet takes off an enemy.
    [SerializeField] private List<EnemyName> listEnemyBox = new List<EnemyName>();
    [SerializeField] private int dameBullet = 1;

    public static GameController ShareInstance => Instance;

    public static GameController current => Instance;

    public static GameController GetInstance()
    {
        return Instance;
    }

    public override void Awake()
    {
        base.Awake();
        playerData.level = PlayerPrefs.GetInt("level", playerData.level);
    }

    #region Settings

    public bool GetMusicState()
    {
        return PlayerPrefs.GetInt(MusicKey, 1) == 1;
    }

    public void SetMusicState(bool on)
    {
        PlayerPrefs.SetInt(MusicKey, on ? 1 : 0);
    }

    public bool GetSoundState()
    {
        return PlayerPrefs.GetInt(SoundKey, 1) == 1;
    }

    public void SetSoundState(bool on)
    {
        PlayerPrefs.SetInt(SoundKey, on ? 1 : 0);
    }

    public bool GetVibrateState()
    {
        return PlayerPrefs.GetInt(VibrateKey, 1) == 1;
    }

    public void SetVibrateState(bool on)
    {
        PlayerPrefs.SetInt(VibrateKey, on ? 1 : 0);
    }

    #endregion

    #region Play

    /// <summary>
    /// Stops play and time; ResumeGame starts both again.
    /// </summary>
    public void PauseGame()
    {
        isPlaying = false;
        Time.timeScale = 0f;
    }

    public void ResumeGame()
    {
        isPlaying = true;
        Time.timeScale = 1f;
    }

    /// <summary>
    /// The level is won: play stops and the win panel shows.
    /// </summary>
    public void OnWinLevel()
    {
        isPlaying = false;
        GameManager.instance.gameState = GameState.Win;
        UIController.instance.ShowWinPanel();
    }

    /// <summary>
    /// Play goes on after a death: the session plays again and the camera follows the player
    /// under a short revive protection.
    /// </summary>
    public void Revive()
    {
        ResumeGame();
        GameManager.instance.gameState = GameState.Play;
        GameManager.instance.CameraTargetRevivie();
    }

    /// <summary>
    /// The player goes back to the level's active checkpoint and play goes on.
    /// </summary>
    public void ReSpawn()
    {
        PlayerController.instance.RegisterPlayerRespawn();
        ResumeGame();
        GameManager.instance.gameState = GameState.Play;
    }

    /// <summary>
    /// Puffs run smoke where the running player body (the one PlayerAnimationController
    /// animates) is.
    /// </summary>
    public void SetSmokeRun()
    {
        Instantiate(smokeRun, FindObjectOfType<PlayerAnimationController>().transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Counts a quest action, saved per quest id.
    /// </summary>
    public void CheckQuestAction(int questId)
    {
        string key = "Quest_" + questId;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
    }

    #endregion

    #region Enemies

    public int dameOfBullet(EnemyName enemyName, BulletType bulletType)
    {
        return dameBullet;
    }

    public EnemyType typeOfEnemyDead(EnemyName enemyName)
    {
        return listEnemyBox.Contains(enemyName) ? EnemyType.N_Box : EnemyType.N_Enemy;
    }

    /// <summary>
    /// A dead enemy counts as killed in this level and toward the kill achievements, once.
    /// </summary>
    public void checkEnemyInstantiable(GameObject enemy, bool isDead)
    {
        if (isDead && !listEnemyDead.Contains(enemy))
        {
            listEnemyDead.Add(enemy);
            AchievementInfo.Count(TypeAchievement.TotalKillTheEnemy);
        }
    }

    /// <summary>
    /// An enemy taken out of the level adds to the saved count of its kind.
    /// </summary>
    public void destroyNormalBox(EnemyName enemyName, GameObject enemy)
    {
        PlayerPrefs.SetInt("Kill_" + enemyName, PlayerPrefs.GetInt("Kill_" + enemyName, 0) + 1);
    }

    #endregion

    /// <summary>
    /// Collects the goblin of the given index once: a goblin not yet saved is saved and the
    /// callback gets true after the delay; one collected before gets false at once.
    /// </summary>
    public static void CollectGoblin(int goblinIndex, Sprite[] avatarSprites, float delay, Action<bool> callBack)
    {
        string key = "Goblin_" + goblinIndex;
        if (PlayerPrefs.GetInt(key, 0) == 1)
        {
            callBack?.Invoke(false);
            return;
        }
        PlayerPrefs.SetInt(key, 1);
        Instance.StartCoroutine(CallLater(delay, () => callBack?.Invoke(true)));
    }

    private static IEnumerator CallLater(float delay, Action call)
    {
        yield return new WaitForSeconds(delay);
        call();
    }
}
