using UnityEngine;

/// <summary>
/// The player's saved wallet: coins, hearts and magnets, the plus skins earned, and whether ads were
/// bought off, which doubles coin rewards.
/// </summary>
public class SaveData : SingletonMonoBehaviour<SaveData>
{
    private const string CoinKey = "Coin";
    private const string HeartKey = "Heart";
    private const string PlusSkinKey = "PlusSkin";
    private const string PurchasedAdsKey = "PurchasedAds";
    private const string MagnetKey = "Magnet";

    public int Coin => PlayerPrefs.GetInt(CoinKey, 0);

    public int Heart => PlayerPrefs.GetInt(HeartKey, 0);

    public int PlusSkin => PlayerPrefs.GetInt(PlusSkinKey, 0);

    public int Magnet => PlayerPrefs.GetInt(MagnetKey, 0);

    public int isPurchasedAds
    {
        get => PlayerPrefs.GetInt(PurchasedAdsKey, 0);
        set => PlayerPrefs.SetInt(PurchasedAdsKey, value);
    }

    /// <summary>
    /// Adds coins, twice the value when isDouble; fromPos is where the coins came from on screen.
    /// </summary>
    public void AddedCoin(int value, bool isDouble, Vector3 fromPos = default)
    {
        PlayerPrefs.SetInt(CoinKey, Coin + (isDouble ? value * 2 : value));
    }

    public void AddedHeart(int value)
    {
        PlayerPrefs.SetInt(HeartKey, Heart + value);
    }

    public void AddedMagnet(int value)
    {
        PlayerPrefs.SetInt(MagnetKey, Magnet + value);
    }

    public void AddPlusSkin()
    {
        PlayerPrefs.SetInt(PlusSkinKey, PlusSkin + 1);
    }

    /// <summary>
    /// The coins a reward of this value really gives: doubled once ads are bought off.
    /// </summary>
    public int CoinExactly(int value)
    {
        return isPurchasedAds == 0 ? value : value * 2;
    }
}
