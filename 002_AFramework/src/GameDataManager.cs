/// <summary>
/// Records the player's daily logins: each daily bonus that becomes due counts one more.
/// </summary>
public static class GameDataManager
{
    public static void RewardDailyBonus()
    {
        PlayerPrefsX.SetDailyLogin(PlayerPrefsX.GetDailyLogin() + 1);
    }
}
