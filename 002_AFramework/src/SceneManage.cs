using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Scene-wide level data: which map and level are loaded, the active checkpoint, the play mode,
/// the win particles of each map, and delayed calls.
/// </summary>
public class SceneManage : SingletonMonoBehaviour<SceneManage>
{
    public CheckPoint currentCheckpoint;
    public GMMode currentGMMode;
    public GMState currentGMState = GMState.LoadSceneFinish;
    public int currentMap;
    public int currentSkillPlayer;

    [SerializeField] private int levelIndex;
    [SerializeField] private bool bossLevel;
    [SerializeField] private GameObject[] particlesWin;
    [SerializeField] private GameObject particlesWinCircle;

    public int GetLevelIndex()
    {
        return levelIndex;
    }

    public int GetMapIndex()
    {
        return currentMap;
    }

    public bool IsBossLevel()
    {
        return bossLevel;
    }

    public GameObject ParticlesWin(int map)
    {
        return particlesWin[map];
    }

    public GameObject ParticlesWinCircle()
    {
        return particlesWinCircle;
    }

    /// <summary>
    /// Calls callBack after the given milliseconds, on runner or else on the scene's SceneManage.
    /// </summary>
    public static void Delay(float milliseconds, Action callBack, MonoBehaviour runner)
    {
        MonoBehaviour host = runner != null ? runner : instance;
        host.StartCoroutine(DelayCall(milliseconds / 1000f, callBack));
    }

    private static IEnumerator DelayCall(float seconds, Action callBack)
    {
        yield return new WaitForSeconds(seconds);
        callBack?.Invoke();
    }
}
