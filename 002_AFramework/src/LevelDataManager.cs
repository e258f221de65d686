using System.Collections.Generic;

/// <summary>
/// The levels' data, in level order.
/// </summary>
public class LevelDataManager : SingletonMonoBehaviour<LevelDataManager>
{
    public List<LevelProgressInfo> levelsData = new List<LevelProgressInfo>();
}
