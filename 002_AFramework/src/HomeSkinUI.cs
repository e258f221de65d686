using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static GameExtensions;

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

    /// <summary>
    /// The shop refreshes the home preview through this once a skin preview ends.
    /// </summary>
    public static void UpdateTheme()
    {
        if (Instance != null)
        {
            Instance.SetSkin();
        }
    }

    private void Start()
    {
        goldShopButton.onClick.AddListener(() => OpenShop(true));
        heartShopButton.onClick.AddListener(() => OpenShop(false));

        Vector2 home = petSkeleton.GetComponent<RectTransform>().anchoredPosition;
        minXMove = home.x - 150f;
        maxXMove = home.x + 150f;
        minYMove = home.y - 30f;
        maxYMove = home.y + 30f;
        speedMovePet = 100f;
    }

    private void OnEnable()
    {
        SetSkin();
        SetPet();
    }

    private SkinShopType OfferType => skinShopTabIndex == 2 ? SkinShopType.Coin : SkinShopType.Rescue;

    private ThemeSkinData Offer => index < OfferList.Count ? OfferList[index] : null;

    private List<ThemeSkinData> OfferList => OfferType == SkinShopType.Coin ? GetSkin().coin : GetSkin().rescue;

    /// <summary>
    /// Shows the skin in use, or the first skin of the offered list not owned yet with the buttons
    /// that fit it: Lv.N and Select level until its level is reached, Get (by ad) or Buy (coins)
    /// then, Try while a try is offered, Select once it is given.
    /// </summary>
    public void SetSkin()
    {
        MainThemesData theme = GetSkin();
        int level = GameController.ShareInstance.playerData.level;
        index = 0;
        while (index < OfferList.Count && OfferList[index].IsUnlocked())
        {
            index++;
        }
        ThemeSkinData offer = Offer;
        string current = GameData.GetDataString("CurrentTheme", "DefaultTheme");
        playerFire.Skeleton.SetSkin(offer != null ? offer.themeName : current);
        playerFire.Skeleton.SetSlotsToSetupPose();
        headB25.SetActive(theme.themeName == "FBLifeFemaleTheme" && offer == theme.rescue[1]);

        bool reached = offer != null && offer.level <= level;
        subInfor.SetActive(offer != null && !reached);
        if (subInfor.activeSelf)
        {
            subInfor.GetComponentInChildren<TextMeshProUGUI>().text = "Lv." + (offer.level + 1);
        }
        SelectLevelButton.SetActive(offer != null && !reached);
        GetButton.SetActive(reached && OfferType == SkinShopType.Rescue);
        BuyButton.SetActive(reached && OfferType == SkinShopType.Coin);
        TryButton.SetActive(offer != null && offer.HasTry());
        SelectButton.SetActive(offer != null && offer.granted);
        CheckNotif();
    }

    /// <summary>
    /// The shop's dot shows while an unlocked rescue or coin skin has not been seen; the
    /// achievements' dot while a completed achievement's reward waits.
    /// </summary>
    private void CheckNotif()
    {
        MainThemesData theme = GetSkin();
        skinShopNotif.SetActive(theme.rescue.Exists(s => s.IsUnlocked() && !GameData.GetDataBool(s.notifName))
            || theme.coin.Exists(s => s.IsUnlocked() && !GameData.GetDataBool(s.notifName)));
        achievementNotif.SetActive(System.Array.Exists(achievementScriptable.listAchievementInfo, a => a.isCompleted && !a.giveReward));
    }

    public void GetClick()
    {
        int skin = index;
        ManagerAds.Instance.GetReward(() =>
        {
            GetSkin().SetSkinFalg(skin, true, OfferType);
            SelectClick();
        });
    }

    public void TryClick()
    {
        int skin = index;
        ManagerAds.Instance.GetReward(() =>
        {
            GetSkin().SetSkinFalg(skin, true, OfferType);
            SetSkin();
        });
    }

    /// <summary>
    /// Buys the offered coin skin when the coins suffice; otherwise says so.
    /// </summary>
    public void BuyClick()
    {
        if (SaveData.Instance.Coin < Offer.cost)
        {
            ToastMgr.Instance.Show(Config.GetNoti(28));
            return;
        }
        SaveData.Instance.AddedCoin(-Offer.cost, false);
        GetSkin().SetSkinFalg(index, true, OfferType);
        SelectClick();
    }

    /// <summary>
    /// Uses the offered skin: it is owned (its first select counts as an unlock) and saved as the
    /// skin in use.
    /// </summary>
    public void SelectClick()
    {
        ThemeSkinData offer = Offer;
        offer.isUnlocked = true;
        GameData.SetDataBool(offer.themeName, true);
        GameData.SetDataString("CurrentTheme", offer.themeName);
        AchievementInfo.Unlock(TypeAchievement.UnlockSkin, offer.selectName);
        SetSkin();
    }

    private void OpenShop(bool gold)
    {
        shopController.SC.gameObject.SetActive(true);
        if (gold)
        {
            shopController.SC.btndetailGold();
        }
        else
        {
            shopController.SC.btndetailStamina();
        }
    }

    /// <summary>
    /// The pet in use stands beside the player; none hides it.
    /// </summary>
    private void SetPet()
    {
        PetInfo pet = System.Array.Find(dataPets.listPettInfo, p => p.idPet == PetUIManager.PetUsing);
        petSkeleton.gameObject.SetActive(pet != null);
        if (pet != null)
        {
            petSkeleton.skeletonDataAsset = pet.skeletonDataPet;
            petSkeleton.Initialize(true);
            petSkeleton.AnimationState.SetAnimation(0, "idle", true);
        }
        isPetMoving = false;
    }

    /// <summary>
    /// The pet wanders: it walks to a random point of its area at speedMovePet, facing its way.
    /// </summary>
    private void Update()
    {
        if (isPetMoving || !petSkeleton.gameObject.activeInHierarchy)
        {
            return;
        }
        RectTransform rect = petSkeleton.GetComponent<RectTransform>();
        Vector2 target = new Vector2(Random.Range(minXMove, maxXMove), Random.Range(minYMove, maxYMove));
        float time = Vector2.Distance(rect.anchoredPosition, target) / speedMovePet;
        petSkeleton.Skeleton.ScaleX = target.x < rect.anchoredPosition.x ? -1f : 1f;
        isPetMoving = true;
        rect.DOAnchorPos(target, time).SetEase(Ease.Linear).OnComplete(() => isPetMoving = false);
    }
}
