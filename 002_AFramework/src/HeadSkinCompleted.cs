using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The head of the skin a reward chest gives, shown by the skin's index.
/// </summary>
public class HeadSkinCompleted : MonoBehaviour
{
    public int indexSkin;

    [SerializeField] private Image headImage;
    [SerializeField] private Sprite[] headSprites;

    private void OnEnable()
    {
        headImage.sprite = headSprites[indexSkin];
    }
}
