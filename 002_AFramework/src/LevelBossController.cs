using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A boss level: the points the boss appears at, by the scene's order, and its end, which is the
/// boss's defeat, once.
/// </summary>
public class LevelBossController : SingletonMonoBehaviour<LevelBossController>
{
    public List<Transform> listPosSpawnBossByIndexScene = new List<Transform>();

    private bool isEnded;

    public void EndLevel()
    {
        if (!isEnded)
        {
            isEnded = true;
            BossController.Instance.Boss.DefeatBoss();
        }
    }
}
