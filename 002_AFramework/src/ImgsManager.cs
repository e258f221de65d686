/*
 * Holds sprites assigned in the Unity inspector, reachable through its singleton base: coin, heart
 * and magnet icons, plus gray, blue and red button backgrounds.
 */
using UnityEngine;

public class ImgsManager : SingletonMonoBehaviour<ImgsManager>
{
    // Fields
    [SerializeField]
    private Sprite[] imgsSword;
    [SerializeField]
    private Sprite[] imgsAvatar;
    /// <summary>
    /// The header only labels this group in the inspector and does not change runtime behaviour.
    /// </summary>
    [Header("NEW UI V6.1")]
    public Sprite coinIconSprite;
    public Sprite heartIconSprite;
    public Sprite magnetIconSprite;
    public Sprite buttonGraySprite;
    public Sprite buttonBlueSprite;
    public Sprite buttonRedSprite;
}
