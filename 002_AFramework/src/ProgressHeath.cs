using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both images and the sprite array are serialized and set in the Inspector.
/// </summary>
public class ProgressHeath : MonoBehaviour
{
    // Fields
    [SerializeField]
    private Image healthFillImage;
    [SerializeField]
    private Image avatarImage;
    [SerializeField]
    private Sprite[] listAvatarSprite;

    /// <summary>
    /// The bar shows the player's HP and the avatar of the skin worn.
    /// </summary>
    private void Update()
    {
        healthFillImage.fillAmount = (float)PlayerController.instance.hp / PlayerController.instance.maxHp;
        avatarImage.sprite = listAvatarSprite[GlobalValue.currentSkin];
    }
}
