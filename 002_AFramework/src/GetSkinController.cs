using UnityEngine;

/// <summary>
/// Skins won by playing: a skin unlocked by passing a level, and the gem chest a win without
/// revive opens while one of its skins is still locked.
/// </summary>
public class GetSkinController : SingletonMonoBehaviour<GetSkinController>
{
    public const string Key = "SkinPassLevel_";

    [SerializeField] private GemCompleted gemChest;
    [SerializeField] private int[] winGemSkinIds;

    public void UnlockSkinPassLevel(int skinId)
    {
        PlayerPrefs.SetInt(Key + skinId, 1);
    }

    /// <summary>
    /// Opens the gem chest on the first locked skin of winGemSkinIds; with all of them unlocked
    /// the level completes at once.
    /// </summary>
    public void CheckSkinUnlockWinGem()
    {
        foreach (int skinId in winGemSkinIds)
        {
            if (PlayerPrefs.GetInt(Key + skinId, 0) == 0)
            {
                gemChest.idSkinReward = skinId;
                gemChest.gameObject.SetActive(true);
                return;
            }
        }
        LevelController.stockLevelId++;
        UIManager.instance.GetPopup<MainUI>().ShowLevelComplete();
    }
}
