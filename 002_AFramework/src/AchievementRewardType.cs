/// <summary>
/// What an achievement gives; the values line up with the first three of TypeItem.
/// </summary>
public enum AchievementRewardType
{
    COIN, HEART, MAGNET
}
