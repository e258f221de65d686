using UnityEngine;

/// <summary>
/// Full energy (unlimited hearts) comes with the subscription or the special pack; the store says
/// which the player owns, kept in PlayerPrefs.
/// </summary>
public class FullEnergyController : Singleton<FullEnergyController>
{
    public void SetAlreadySubcrice(bool subscribed)
    {
        PlayerPrefs.SetInt("AlreadySubcrice", subscribed ? 1 : 0);
    }

    public void SetAlreadySpecialPack(bool owned)
    {
        PlayerPrefs.SetInt("AlreadySpecialPack", owned ? 1 : 0);
    }
}
