using UnityEngine;
using UnityEngine.UI;

public class LevelNote : MonoBehaviour
{
    [SerializeField] private Sprite[] normal;
    [SerializeField] private Sprite[] rescue;
    [SerializeField] private Sprite[] coin;
    [SerializeField] private int level;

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

        // A level passed shows the last sprite, the level reached shows levelState, which must be
        // a valid index, and a level ahead shows the first.
        if (level < WorldProgress.instance.level)
        {
            GetComponent<Image>().sprite = arr[arr.Length - 1];
        }
        else if (level == WorldProgress.instance.level)
        {
            GetComponent<Image>().sprite = arr[levelState];
        }
        else
        {
            GetComponent<Image>().sprite = arr[0];
        }
    }
}
