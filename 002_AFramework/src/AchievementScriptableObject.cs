/*
 * Asset holding the achievement list and the locked and unlocked icons; when edited in the
 * inspector, OnValidate renumbers each entry's resourceIndex to match its position in the array.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Achievements", menuName = "ScriptableObjects/Achievement", order = 2)]
public class AchievementScriptableObject : ScriptableObject
{
    public AchievementInfo[] listAchievementInfo;
    public Sprite iconLockedSprite;
    public Sprite iconUnlockSprite;
    private void OnValidate()
    {
        for (int i = 0; i < listAchievementInfo.Length; i++)
        {
            if (listAchievementInfo[i].resourceIndex != i)
            {
                listAchievementInfo[i].resourceIndex = i;
            }

        }
    }
}
