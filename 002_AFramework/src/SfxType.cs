/// <summary>
/// Sound effects of the reward items, played by their name.
/// </summary>
public enum SfxType
{
    CoinUp,
    HeartUp,
    Drop,
    Upgrade,
    MagnetBomb
}
