public enum SfxType
{
    CoinUp,
    Drop,
    HeartUp,
    MagnetBomb,
    Upgrade
}
