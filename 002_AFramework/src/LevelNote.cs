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
        Sprite[] sprites;

        if (levelType == LevelType.NORMAL)
        {
            sprites = normal;
        }
        else if (levelType == LevelType.BOSS)
        {
            sprites = rescue;
        }
        else
        {
            sprites = coin;
        }

        // A level passed shows the last sprite, the level reached shows levelState, which must be
        // a valid index, and a level ahead shows the first.
        if (level < WorldProgress.instance.level)
        {
            GetComponent<Image>().sprite = sprites[sprites.Length - 1];
        }
        else if (level == WorldProgress.instance.level)
        {
            GetComponent<Image>().sprite = sprites[levelState];
        }
        else
        {
            GetComponent<Image>().sprite = sprites[0];
        }
    }
}
