/*
 * Inspector context-menu commands on an asset that holds the level list. They re-roll each level's
 * type, custom icon and rescue skin in fixed bands of indexes. Each CreateRandom command walks its
 * band, draws rd in 0..999 and passes it by the level's current type to RollNormalLevel,
 * RollBossLevel or RollChestLevel. Those helpers may change the type through SetLevelType, and
 * GetChest decides whether a level becomes a chest. Each helper reads an entry, changes it and
 * writes it back at the same index.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using System.Diagnostics.Contracts;

[CreateAssetMenu(fileName = "LevelProgress", menuName = "ScriptableObjects/LevelProgress")]
public class LevelProgressData : ScriptableObject
{
    public List<LevelProgress> levels;
    [SerializeField] Sprite iconCoin;

    /// <summary>
    /// Only logs each level's scene to the console; no entry is changed.
    /// </summary>
    [ContextMenu("Update Scene Name")]
    void UpdateSceneName()
    {
        foreach (var item in levels)
        {
            Debug.Log(item.scene);
        }
    }

    [ContextMenu("Fix Id Skin")]
    void UpdateIdSkin()
    {
        for (int i = 0; i < levels.Count; i++)
        {
            var item = levels[i];
            // Every level ends with customIcon false (1 == 0) and idSkinRescue 999.
            item.customIcon = 1 == 0;
            item.idSkinRescue = 999;
            levels[i] = item;
        }
    }

    [ContextMenu("Random 1")]
    void CreateRandom1()
    {
        // Covers indexes 0 through 335.
        for (int i = 0; i < 336; i++)
        {
            int rd = Random.Range(0, 1000);
            switch (levels[i].levelType)
            {
                case LevelType.NORMAL:
                    RollNormalLevel(i, rd);
                    break;
                case LevelType.BOSS:
                    RollBossLevel(i, rd);
                    break;
                case LevelType.CHEST:
                    RollChestLevel(i, rd);
                    break;
            }
        }
    }
    [ContextMenu("Random 2")]
    void CreateRandom2()
    {
        // A wrong count is only logged; the loop below still runs.
        if (levels.Count != 444)
        {
            Debug.LogError("Wrong levels count");
        }
        // Indexes 336 through 413, the 78 levels that follow the first band.
        for (int i = 336; i < 336 + 78; i++)
        {
            int rd = Random.Range(0, 1000);
            switch (levels[i].levelType)
            {
                case LevelType.NORMAL:
                    RollNormalLevel(i, rd);
                    break;
                case LevelType.BOSS:
                    RollBossLevel(i, rd);
                    break;
                case LevelType.CHEST:
                    RollChestLevel(i, rd);
                    break;
            }
        }
    }
    [ContextMenu("Random 3")]
    void CreateRandom3()
    {
        if (levels.Count != 444)
        {
            Debug.LogError("Wrong levels count");
        }
        // Indexes 414 through 433.
        for (int i = 336 + 78; i < 336 + 78 + 20; i++)
        {
            int rd = Random.Range(0, 1000);
            switch (levels[i].levelType)
            {
                case LevelType.NORMAL:
                    RollNormalLevel(i, rd);
                    break;
                case LevelType.BOSS:
                    RollBossLevel(i, rd);
                    break;
                case LevelType.CHEST:
                    RollChestLevel(i, rd);
                    break;
            }
        }
    }
    [ContextMenu("Random 4")]
    void CreateRandom4()
    {
        if (levels.Count != 444)
        {
            Debug.LogError("Wrong levels count");
        }
        for (int i = 336 + 78 + 20; i < 336 + 78 + 20 + 8; i++)
        {
            int rd = Random.Range(0, 1000);
            switch (levels[i].levelType)
            {
                case LevelType.NORMAL:
                    RollNormalLevel(i, rd);
                    break;
                case LevelType.BOSS:
                    RollBossLevel(i, rd);
                    break;
                case LevelType.CHEST:
                    RollChestLevel(i, rd);
                    break;
            }
        }
    }
    [ContextMenu("Random 5")]
    void CreateRandom5()
    {
        if (levels.Count != 444)
        {
            Debug.LogError("Wrong levels count");
        }
        for (int i = 336 + 78 + 20 + 8; i < 336 + 78 + 20 + 8 + 5; i++)
        {
            int rd = Random.Range(0, 1000);
            switch (levels[i].levelType)
            {
                case LevelType.NORMAL:
                    RollNormalLevel(i, rd);
                    break;
                case LevelType.BOSS:
                    RollBossLevel(i, rd);
                    break;
                case LevelType.CHEST:
                    RollChestLevel(i, rd);
                    break;
            }
        }
    }

    bool GetChest()
    {
        int rdChest = Random.Range(0, 100);
        // rdChest is 0..99. So once the list or the player's level goes past 336, a chest comes
        // with 12 chances in 100 (rdChest 0..11); before that, never.
        bool chest = levels.Count - 1 > 336 || WorldProgress.instance.level > 336;
        chest = chest && rdChest < 12;

        if (chest)
        {
            for (int i = 0; i < 15; i++)
            {
                if (i - 1 < 0) continue;
                if (i + 1 >= levels.Count) continue;

                if (levels[i - 1].levelType == LevelType.CHEST || levels[i + 1].levelType == LevelType.CHEST)
                {
                    chest = false;
                    break;
                }
            }
        }

        return chest;
    }

    /// <summary>
    /// Only the type changes; the entry's other fields keep their values.
    /// </summary>
    void SetLevelType(int i, LevelType levelType)
    {
        var level = levels[i];
        level.levelType = levelType;
        levels[i] = level;
    }

    void RollNormalLevel(int i, int rd)
    {
        // Index 0 and chest levels are left as they are.
        if (i == 0) return;
        if (levels[i].levelType == LevelType.CHEST)
        {
            return;
        }
        var level = levels[i];
        // rd runs 0..999, so 801..999 (199 draws in 1000) give a custom icon. Otherwise customIcon
        // is cleared and idSkinRescue keeps its value.
        level.customIcon = rd > 800;
        if (level.customIcon)
        {
            // Integer Random.Range excludes its max, so rdSkin is 14..29. From index 15 on, it is
            // drawn again until it differs from the two previous levels' skins; with neighbours 20
            // and 21, 14 values remain.
            int rdSkin = Random.Range(14, 30);
            while (i >= 15 && (rdSkin == levels[i - 1].idSkinRescue || rdSkin == levels[i - 2].idSkinRescue))
            {
                rdSkin = Random.Range(14, 30);
            }
            level.idSkinRescue = rdSkin;
        }
        levels[i] = level;
    }
    void RollBossLevel(int i, int rd)
    {
        if (levels[i].levelType == LevelType.CHEST)
        {
            return;
        }
        // rd 0..599 makes the level NORMAL. From 600 on, a chest is tried first. If no chest
        // comes, 600..899 keeps a boss with a rescue skin and 900..999 makes it NORMAL. For
        // example, rd 750 with no chest leaves a BOSS with skin 8..13.
        if (rd < 600)
        {
            SetLevelType(i, LevelType.NORMAL);

            // rd < 600 here, so RollNormalLevel never grants a custom icon.
            RollNormalLevel(i, rd);
        }
        else
        {
            bool chest = GetChest();
            if (chest)
            {
                SetLevelType(i, LevelType.CHEST);
                return;
            }
            else
            {
                if (rd < 900)
                {
                    var level = levels[i];
                    level.customIcon = false;
                    // rdSkin is 8..13. From index 8 on, it is drawn again until it differs from
                    // the previous level's skin, leaving 5 values.
                    int rdSkin = Random.Range(8, 14);
                    while (i >= 8 && rdSkin == levels[i - 1].idSkinRescue)
                    {
                        rdSkin = Random.Range(8, 14);
                    }
                    level.idSkinRescue = rdSkin;
                    levels[i] = level;
                }
                else
                {
                    SetLevelType(i, LevelType.NORMAL);

                    // rd >= 900 here, so RollNormalLevel always grants a custom icon.
                    RollNormalLevel(i, rd);
                }
            }

        }
    }
    void RollChestLevel(int i, int rd)
    {
        // Only chest levels are rolled; any other type returns at once.
        if (levels[i].levelType != LevelType.CHEST)
        {
            return;
        }

        bool chest = GetChest();

        // A passing GetChest keeps the level a chest with nothing else changed.
        if (!chest)
        {
            // rd2 is a second draw. RollNormalLevel below still gets rd, so the custom icon there
            // depends on rd being over 800, not on rd2.
            int rd2 = Random.Range(0, 1000);
            if (rd2 < 600)
            {
                SetLevelType(i, LevelType.NORMAL);

                RollNormalLevel(i, rd);
            }
            else
            {
                bool chest2 = GetChest();

                if (chest2)
                {
                    // The level becomes a BOSS and is rolled with rd2. That roll may turn it into
                    // a chest again, keep it a boss with a skin, or make it NORMAL with a custom
                    // icon.
                    SetLevelType(i, LevelType.BOSS);

                    // rd2 >= 600 here, so RollBossLevel skips its NORMAL branch and calls GetChest again.
                    RollBossLevel(i, rd2);
                }
                else
                {
                    // rd2 600..899 keeps the type CHEST and only sets a rescue skin 8..13, the
                    // same way a boss roll does.
                    if (rd2 < 900)
                    {
                        var level = levels[i];
                        level.customIcon = false;
                        int rdSkin = Random.Range(8, 14);
                        while (i >= 8 && rdSkin == levels[i - 1].idSkinRescue)
                        {
                            rdSkin = Random.Range(8, 14);
                        }
                        level.idSkinRescue = rdSkin;
                        levels[i] = level;
                    }
                    else
                    {
                        SetLevelType(i, LevelType.NORMAL);

                        RollNormalLevel(i, rd);
                    }
                }
            }
        }
    }
}
