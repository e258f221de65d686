using UnityEngine;
using UnityEngine.UI;

public class LevelNote : MonoBehaviour
{
    [SerializeField] private Sprite[] normal;
    [SerializeField] private Sprite[] rescue;
    [SerializeField] private Sprite[] coin;

    /// <summary>
    /// BOSS uses the rescue sprites, and any type other than NORMAL or BOSS uses the coin sprites.
    /// </summary>
    public void UpdateImage(LevelType levelType, int levelState)
    {
        Sprite[] arr;

        if (levelType == LevelType.NORMAL)
        {
            arr = normal;
        }
        else if (levelType == LevelType.BOSS)
        {
            arr = rescue;
        }
        else
        {
            arr = coin;
        }

        // Below the current level, the stored index minus one picks the sprite, so the stored
        // index must be at least 1. At the current level, levelState must be a valid index.
        if (PlayerPrefs.GetInt(Config.h_level_index) < WorldProgress.instance.level)
        {
            GetComponent<Image>().sprite = arr[PlayerPrefs.GetInt(Config.h_level_index) - 1];
        }
        else if (PlayerPrefs.GetInt(Config.h_level_index) == WorldProgress.instance.level)
        {
            GetComponent<Image>().sprite = arr[levelState];
        }
        else
        {
            GetComponent<Image>().sprite = arr[0];
        }
    }
}
