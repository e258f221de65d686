using System;

/// <summary>
/// The player's place in the game: Context holds the world and the level being played.
/// </summary>
public class DataManager : SingletonMono<DataManager>
{
    [Serializable]
    public class DataContext
    {
        public int CurrentWorldPlayer;
        public int CurrentLevelPlayer = 1;
    }

    public static DataContext Context = new DataContext();

    /// <summary>
    /// What the player carries into a boss fight (its melee weapon).
    /// </summary>
    public PlayerData playerData = new PlayerData();
}
