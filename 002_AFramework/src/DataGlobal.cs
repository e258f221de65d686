using System.Linq;
using UnityEngine;

/// <summary>
/// The game's global data, reached from anywhere: the progress of the level select's 60 levels,
/// read from the wins the game saves.
/// </summary>
public class DataGlobal : SingletonMonoBehaviour<DataGlobal>
{
    public LevelsProgressData LevelData => new LevelsProgressData
    {
        listLevelData = Enumerable.Range(0, 60).Select(i => new LevelProgressInfo { Completed = PlayerPrefs.GetInt("_win" + i) == 1 }).ToList()
    };
}
