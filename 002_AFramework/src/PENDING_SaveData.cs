using UnityEngine;

public class SaveData : SingletonMonoBehaviour<SaveData>
{
    public int Coin => PlayerPrefs.GetInt("Coin", 0);

    public int Heart => PlayerPrefs.GetInt("Heart", 0);

    public int isPurchasedAds
    {
        get => PlayerPrefs.GetInt("PurchasedAds", 0);
        set => PlayerPrefs.SetInt("PurchasedAds", value);
    }

    public void AddedCoin(int value, bool isDouble, Vector3 fromPos = default)
    {
        PlayerPrefs.SetInt("Coin", Coin + (isDouble ? value * 2 : value));
    }

    public void AddedHeart(int value)
    {
        PlayerPrefs.SetInt("Heart", Heart + value);
    }
}
