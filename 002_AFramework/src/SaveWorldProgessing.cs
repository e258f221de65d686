using UnityEngine;

/// <summary>
/// Saves which bosses of the world are beaten.
/// </summary>
public static class SaveWorldProgessing
{
    public static void SetBossProgessing(BossName boss, bool beaten)
    {
        if (boss == BossName.All)
        {
            for (BossName each = BossName.Boss1; each < BossName.All; each++)
            {
                PlayerPrefs.SetInt("BossProgess_" + each, beaten ? 1 : 0);
            }
            return;
        }
        PlayerPrefs.SetInt("BossProgess_" + boss, beaten ? 1 : 0);
    }
}
