/// <summary>
/// What the interstitials go by: the wins of this session.
/// </summary>
public static class ShowInterData
{
    public static int countWon;
}
