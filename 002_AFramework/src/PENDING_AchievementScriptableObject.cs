using UnityEngine;

/// <summary>
/// Placeholder until issue 12 (daily rewards) brings AchievementScriptableObject into the build.
/// </summary>
public class AchievementScriptableObject : ScriptableObject
{
    public AchievementInfo[] listAchievementInfo;
}
