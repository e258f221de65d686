/// <summary>
/// How a sword skin is unlocked.
/// </summary>
public enum UnlockType
{
    Coin,
    Ads
}
