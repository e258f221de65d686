using System;
using System.Collections.Generic;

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

    [Serializable]
    public class WorldConfig
    {
        public List<WorldData> worlds = new List<WorldData>();
    }

    public static GameConfig gameConfig = new GameConfig();
    public static WorldConfig worldConfig = new WorldConfig();
}
