using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The game's configuration: the power-ups (the magnet's time) and the worlds with their names
/// and levels.
/// </summary>
public static class DatabaseManager
{
    [Serializable]
    public class DataPowerUp
    {
        public float totalTime = 15f;
    }

    [Serializable]
    public class GameConfig
    {
        public DataPowerUp dataPowerUp = new DataPowerUp();
    }

    [Serializable]
    public class WorldData
    {
        public string NameText;
        public List<int> Levels = new List<int>();
    }

    /// <summary>
    /// One world per level theme, named after it, each with LEVEL_THEME2 of the level scenes in
    /// order: Theme1 holds levels 1-20, Theme2 levels 21-40, and so on.
    /// </summary>
    [Serializable]
    public class WorldConfig
    {
        public List<WorldData> worlds = ((LevelTheme[])Enum.GetValues(typeof(LevelTheme))).Select(theme => new WorldData
        {
            NameText = theme.ToString(),
            Levels = Enumerable.Range((int)theme * WorldManager_2.LEVEL_THEME2 + 1, WorldManager_2.LEVEL_THEME2).ToList()
        }).ToList();
    }

    public static GameConfig gameConfig = new GameConfig();
    public static WorldConfig worldConfig = new WorldConfig();
}
