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
}
