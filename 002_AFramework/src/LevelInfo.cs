using UnityEngine;
using ExaGames.Common.TimeBasedLifeSystem;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// Component to manage the UI elements for a level, including the level text and coin cost display,
/// and the play button of the level selection.
/// </summary>
public class LevelInfo : MonoBehaviour
{
    [SerializeField] private LivesManager livesManager;
    [SerializeField] private Text levelText;
    [SerializeField] private Text costText;
    private int coinCost = 0;
    private bool clicked;

    private void OnEnable()
    {
        if (LevelDataConfig.Instance != null)
        {
            // levelIndex is 1-based, so level 1 reads levelsData[0]. A levelIndex of 0 or past the
            // list throws.
            int idLevel = LevelDataConfig.Instance.levelIndex - 1;
            levelText.text = "Level " + LevelDataConfig.Instance.levelIndex;
            costText.text = (coinCost = LevelDataManager.Instance.levelsData[idLevel].coinCost) + "";
        }
        else
        {
            // Without LevelDataConfig, the label shows 400 but coinCost stays 0.
            costText.text = "400"; // Default fallback
        }
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// [Button] Handles the play button; ignored once already clicked.
    /// </summary>
    public void OnPressPlayButton()
    {
        if (clicked) return;
        // Playing takes the level's coins and a life; without them the level does not start.
        if (SaveData.Instance.Coin < coinCost || !livesManager.ConsumeLife()) return;
        clicked = true;
        SaveData.Instance.AddedCoin(-coinCost, false, Vector3.zero);
        SceneMgr.Instance.LoadScene(LevelDataConfig.Instance.levelIndex);
    }
}
