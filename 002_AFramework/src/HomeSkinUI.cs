using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class HomeSkinUI : SingletonMonoBehaviour<HomeSkinUI>
{
    // Fields
    [SerializeField]
    [Header("REFERENCES")]
    private SkeletonGraphic playerFire;
    [SerializeField]
    private GameObject headB25;
    [SerializeField]
    private GameObject subInfor;
    [SerializeField]
    [Header("BUTTON")]
    private GameObject SelectButton;
    [SerializeField]
    private GameObject GetButton;
    [SerializeField]
    private GameObject TryButton;
    [SerializeField]
    private GameObject BuyButton;
    [SerializeField]
    private GameObject DiceButton;
    [SerializeField]
    private Button goldShopButton;
    [SerializeField]
    private Button heartShopButton;
    [SerializeField]
    private GameObject SelectLevelButton;
    /// <summary>
    /// Not serialized, so never saved with the scene: index starts at zero, boyAnim at null.
    /// </summary>
    private int index;
    private string[] boyAnim;
    [SerializeField]
    [Header("UI")]
    private GameObject skinShopNotif;
    [SerializeField]
    [Header("ANIMATION REFERENCE")]
    private Animator animatorSpin;
    [SerializeField]
    private Animator animatorGifts;
    [SerializeField]
    private Animator animatorArena;
    /// <summary>
    /// Public, so Unity serializes it and also lets other classes change it.
    /// </summary>
    public int skinShopTabIndex;
    [SerializeField]
    [Header("PET")]
    private SkeletonGraphic petSkeleton;
    [SerializeField]
    private PetsScriptableObject dataPets;
    /// <summary>
    /// Not serialized either: these move values and the flag start at zero or false until assigned.
    /// </summary>
    private float minXMove;
    private float maxXMove;
    private float minYMove;
    private float maxYMove;
    private float speedMovePet;
    private bool isPetMoving;
    [SerializeField]
    [Header("ACHIEVEMENT")]
    private GameObject achievementNotif;
    [SerializeField]
    private AchievementScriptableObject achievementScriptable;
}
