using UnityEngine;

public class SaveData : SingletonMonoBehaviour<SaveData>
{
    public int isPurchasedAds;

    public int coin;

    public int heart;

    public void AddedCoin(int count, bool isSaleOff, Vector3 position = default)
    {
        coin += count;
    }

    public void AddedHeart(int count)
    {
        heart += count;
    }
}
