using UnityEngine;

/// <summary>
/// Progress of each mission, saved in PlayerPrefs.
/// </summary>
public class MissionData_Block : SingletonMonoBehaviour<MissionData_Block>
{
    public void SetValueMission(Mission mission, int value)
    {
        PlayerPrefs.SetInt(mission.ToString(), PlayerPrefs.GetInt(mission.ToString(), 0) + value);
    }
}
