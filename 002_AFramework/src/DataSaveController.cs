using System;
using UnityEngine;

/// <summary>
/// The saved in-game data: the skill a chest may show.
/// </summary>
public class DataSaveController : SingletonMonoBehaviour<DataSaveController>
{
    [Serializable]
    public class DataInGame
    {
        public int idSkillCanShow;
    }

    public DataInGame GetDataInGameDefault()
    {
        return new DataInGame { idSkillCanShow = PlayerPrefs.GetInt("idSkillCanShow", 0) };
    }
}
