using UnityEngine;

/// <summary>
/// Placeholder until the issue "Level session" lands SaveData: only what the home screen calls.
/// </summary>
public class SaveData : SingletonMonoBehaviour<SaveData>
{
    public int coin;

    public int heart;

    public int magnet;

    public void AddedCoin(int count, bool isSaleOff, Vector3 from)
    {
        coin += count;
    }

    public void AddedHeart(int count)
    {
        heart += count;
    }

    public void AddedMagnet(int count)
    {
        magnet += count;
    }
}
