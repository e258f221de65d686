using UnityEngine;

/// <summary>
/// Saved data of the stick-clash mode: coins, the character skin and hat shown on the result
/// screen, unlocked sword skins and the quest counters.
/// </summary>
public class DataStickClashController
{
    private const string KEY_COIN = "StickClashCoin";
    private const string KEY_SKIN_ID_ANIMATION = "StickClashSkinIDAnimation";
    private const string KEY_SKIN_HAT_ON_ANIMATION = "StickClashSkinHatOnAnimation";
    private const string KEY_UNLOCK_SWORD_SKIN = "StickClashUnlockSwordSkin";
    private const string KEY_QUEST_ADS = "StickClashQuestAds";
    private const string KEY_QUEST_COIN = "StickClashQuestCoin";

    private static DataStickClashController instance;

    public static DataStickClashController Instance()
    {
        return instance ??= new DataStickClashController();
    }

    public int Coin => PlayerPrefs.GetInt(KEY_COIN, 0);

    public int CurrentSkinIDAnimation
    {
        get => PlayerPrefs.GetInt(KEY_SKIN_ID_ANIMATION, 0);
        set => PlayerPrefs.SetInt(KEY_SKIN_ID_ANIMATION, value);
    }

    public string CurrentSkinHatOnAnimation
    {
        get => PlayerPrefs.GetString(KEY_SKIN_HAT_ON_ANIMATION, "");
        set => PlayerPrefs.SetString(KEY_SKIN_HAT_ON_ANIMATION, value);
    }

    public void GainCoin(int value)
    {
        PlayerPrefs.SetInt(KEY_COIN, Coin + value);
    }

    /// <summary>
    /// Takes value coins when there are enough; false leaves the coins as they are.
    /// </summary>
    public bool SpendCoin(int value)
    {
        if (Coin < value)
        {
            return false;
        }
        PlayerPrefs.SetInt(KEY_COIN, Coin - value);
        return true;
    }

    /// <summary>
    /// 1 when the sword skin at index is unlocked, 0 when it is not.
    /// </summary>
    public int GetUnlockSwordSkin(int index)
    {
        return PlayerPrefs.GetInt(KEY_UNLOCK_SWORD_SKIN + index, 0);
    }

    public void CheckQuestComplete_ADS()
    {
        PlayerPrefs.SetInt(KEY_QUEST_ADS, PlayerPrefs.GetInt(KEY_QUEST_ADS, 0) + 1);
    }

    public void CheckQuestComplete_CoinSC()
    {
        PlayerPrefs.SetInt(KEY_QUEST_COIN, PlayerPrefs.GetInt(KEY_QUEST_COIN, 0) + 1);
    }
}
