/*
 * Once, in Awake, shows themesImages[1] if the stored theme flag is set, else themesImages[0];
 * later changes are not picked up.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemesImage : MonoBehaviour
{
    private Image targetImage;
    [SerializeField] private Sprite[] themesImages;

    private void Awake()
    {
        targetImage = gameObject.GetComponent<Image>();
        targetImage.sprite = themesImages[GameData.GetDataBool("FBLifeMaleTheme") ? 1 : 0];
    }
}
