/*
 * Runs the skin shop panel as a singleton: tabs, the item grid, the character preview, the buy, ad
 * and try buttons, and a random-skin draw. SelectTab shows one scroll, SetDataItems fills its
 * SkinShopItem cells, and CheckSkin sets the preview and buttons for the entry named by skinIndex
 * and skinShopType; cells call CheckSkin directly when clicked. SelectSkinClick, GetAdsClick,
 * TryClick and IERandom all work through these same fields and end in the CheckSkin or SetSkin
 * path. skinCoinsAvailable stays null until Start runs, so the coin checks in CheckSkin see no
 * available coin skins before then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Firebase.Analytics;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static GameExtensions;
using Event = Spine.Event;

public class SkinShopMgr : SingletonMonoBehaviour<SkinShopMgr>
{
    [Header("Buttons")]
    [SerializeField] private GameObject buyRandomButton;
    [SerializeField] private GameObject tryButton, selectButton, getAdsButton, getPremiumButton;
    [SerializeField] private Button closeSkinShopPopupButton;
    [SerializeField] private Sprite selectedSprite, selectSprite;


    [SerializeField] private GameObject premiumScroll;
    [SerializeField] private GameObject rescueScroll, coinScroll, skillScroll;


    [SerializeField] private GameObject premiumTabOn;
    [SerializeField] private GameObject premiumTabOff;
    [SerializeField] private GameObject rescueTabOn;
    [SerializeField] private GameObject rescueTabOff, coinTabOn, coinTabOff, skillTabOn, skillTabOff;

    [SerializeField] private GameObject lockWeaponObject;


    [Header("Skins")]
    [SerializeField] private SkeletonGraphic playerFire;
    [SerializeField] private GameObject headB25;
    [SerializeField] private TextMeshProUGUI skinCostText;
    /// <summary>
    /// skinIndex is shared with SkinShopItem, which writes it on click. skillIndex selects a
    /// position in skinCoinsAvailable, so it must be in range whenever that list is non-empty.
    /// </summary>
    public int skinIndex, skillIndex;
    /// <summary>
    /// Holds the enum's default value until CheckSkin first stores a type.
    /// </summary>
    private SkinShopType skinShopType;
    /// <summary>
    /// randoming stays true for the whole IERandom run. While it is set, ClosePanelAnim refuses to
    /// close and SelectSkinClick logs the final slot.
    /// </summary>
    [Header("Random")]
    [HideInInspector] public bool randoming;
    [SerializeField] private GameObject coinRequest;

    [SerializeField] private List<SkinShopItem> skinPremiumItems;
    [SerializeField] private List<SkinShopItem> skinRescueItems, skinCoinItems, skinWeaponItems;
    /// <summary>
    /// Indices into the theme's coin list, filled once in Start. The list is null before that, and
    /// every reader checks for null.
    /// </summary>
    private List<int> skinCoinsAvailable;

    [SerializeField] private GameObject premiumInfo;
    [SerializeField] private GameObject rescueNotifiObject, coinNotifiObject;

    [Header("Ani")]
    [SerializeField] private Animator animator;
    /// <summary>
    /// Each array has one entry, so the random pick in SetAnimation always takes index 0.
    /// </summary>
    private string[] boyAnim = new[] {"win"}, girlAnim = new[] {"dance"};
    private string currentAnim;
    /// <summary>
    /// When true, SetAnimation(bool) returns at once without touching the preview.
    /// </summary>
    private bool justSet;

    /// <summary>
    /// Hides the premium info animator, so it starts closed each time the panel is enabled.
    /// </summary>
    private void OnEnable()
    {
        Close();
    }

    private void Start()
    {
        rescueNotifiObject.SetActive(false);
        coinNotifiObject.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Config.GetNoti(1);

        // Sorting by name makes list position match the data index that CheckLock gets from
        // IndexOf. Names must therefore sort in data order, and CompareTo is not numeric: Item10
        // sorts before Item2.
        skinPremiumItems.Sort((x, y) => x.name.CompareTo(y.name));
        skinRescueItems.Sort((x, y) => x.name.CompareTo(y.name));
        skinCoinItems.Sort((x, y) => x.name.CompareTo(y.name));
        skinWeaponItems.Sort((x, y) => x.name.CompareTo(y.name));

        bool isBoySkin = GetSkin().isBoySkin;
        // The Config.GetNoti keys here come in pairs: the even key is for boy skins and the odd
        // one for girl skins.
        premiumTabOn.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Config.GetNoti(isBoySkin ? 2 : 3);
        premiumTabOff.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Config.GetNoti(isBoySkin ? 2 : 3);
        premiumScroll.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Config.GetNoti(isBoySkin ? 4 : 5);
        rescueScroll.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Config.GetNoti(isBoySkin ? 6 : 7);
        coinScroll.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Config.GetNoti(isBoySkin ? 8 : 9);
        premiumInfo.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Config.GetNoti(isBoySkin ? 10 : 11);

        // The coin skins on offer: level reached, not owned yet. The random skin follows them.
        skinCoinsAvailable = new List<int>();
        // Example: coin levels 0, 2 and 5, with player level 2 and nothing owned, give indices 0
        // and 1.
        for (int i = 0; i < GetSkin().coin.Count; i++)
        {
            if (GetSkin().coin[i].level <= GameController.ShareInstance.playerData.level && !GetSkin().coin[i].IsUnlocked())
                skinCoinsAvailable.Add(i);
        }

        StartCoroutine(CheckNotNull());
    }

    private IEnumerator CheckNotNull()
    {
        // Waits until MainMenuManager exists and the "SkinShopTween" lookup returns null before
        // wiring the close button.
        yield return new WaitUntil(() => MainMenuManager.Instance != null && DOTween.GetTweensById("SkinShopTween") == null);

        // The listener is added once per Start, so re-enabling the panel does not stack listeners.
        closeSkinShopPopupButton.onClick.AddListener(ClosePanelAnim);
    }

    public void Close()
    {
        animator.gameObject.SetActive(false);
    }
    /// <summary>
    /// Tabs 0, 1 and 2 are premium, rescue and coin; any index above 2 is the skill tab. Every tab
    /// is first switched to its off state and then the chosen one is turned on, so at most one
    /// scroll shows. Example: tabIndex 3 hides the three item scrolls, shows skillScroll and
    /// skillTabOn, and hides skillTabOff.
    /// </summary>
    public void SelectTab(int tabIndex)
    {
        bool skillTab = tabIndex > 2;
        premiumScroll.SetActive(false);
        rescueScroll.SetActive(false);
        coinScroll.SetActive(false);
        skillScroll.SetActive(skillTab);
        premiumTabOn.SetActive(false);
        rescueTabOn.SetActive(false);
        coinTabOn.SetActive(false);
        skillTabOn.SetActive(skillTab);
        premiumTabOff.SetActive(true);
        rescueTabOff.SetActive(true);
        coinTabOff.SetActive(true);
        skillTabOff.SetActive(!skillTab);


        if (tabIndex == 0)
        {
            premiumScroll.SetActive(true);
            premiumTabOn.SetActive(true);
            premiumTabOff.SetActive(false);
        }
        else if (tabIndex == 1)
        {
            rescueScroll.SetActive(true);
            rescueTabOn.SetActive(true);
            rescueTabOff.SetActive(false);
        }
        else if (tabIndex == 2)
        {
            coinScroll.SetActive(true);
            coinTabOn.SetActive(true);
            coinTabOff.SetActive(false);
        }

        // Order matters: cells get their data before the lock overlay and notification dots are
        // computed. animator.Update(0) then applies the animator's state in this frame.
        SetDataItems(tabIndex);
        CheckLock();
        CheckRescueNotif();
        CheckSkinCoinNotif();
        animator.Update(0);
    }

    /// <summary>
    /// Tabs 0 to 2 always set exactly eight cells, so each of those scrolls needs at least eight
    /// cells under its first child's first child. The skill tab sets one cell per weapon item.
    /// Cells are taken from that hierarchy by child position, and tabIndex is cast to SkinShopType,
    /// so enum value 0 reaches the premium cells, 1 the rescue cells, and so on.
    /// </summary>
    private void SetDataItems(int tabIndex)
    {
        bool skillTab = tabIndex > 2;
        for (int i = 0; i < (skillTab ? skinWeaponItems.Count : 8); i++)
        {
            GameObject scroll = premiumScroll;
            SkinShopItem shopItem = tabIndex == 0 ? skinPremiumItems[i] : null;

            switch (tabIndex)
            {
                case 1:
                    scroll = rescueScroll;
                    shopItem = skinRescueItems[i];
                    break;
                case 2:
                    scroll = coinScroll;
                    shopItem = skinCoinItems[i];
                    break;
                case 3:
                    scroll = skillScroll;
                    shopItem = skinWeaponItems[i];
                    break;
            }

            // Scale is 0.88 times Device.UiScale; for example, a UiScale of 1.25 gives 1.1.
            scroll.transform.GetChild(0).GetChild(0).GetChild(i).localScale = Vector3.one * 0.88f * Device.UiScale;
            scroll.transform.GetChild(0).GetChild(0).GetChild(i).GetComponent<SkinShopItem>().SetData(i, (SkinShopType)tabIndex);
        }

        // Refreshes the preview and buttons for whatever entry was selected last, not for the new
        // tab's first cell.
        CheckSkin(skinIndex, skinShopType);
    }

    /// <summary>
    /// Stores the selection, then decides from ownership which buttons, price and preview to show.
    /// Owned entries only adjust the select button. Entries not yet owned set the ads, try and
    /// select buttons, the price text and the preview per type, then reset button colours.
    /// SetAnimIdle runs at the end in both cases.
    /// </summary>
    public void CheckSkin(int _skinIndex, SkinShopType _skinShopType)
    {
        skinIndex = _skinIndex;
        skinShopType = _skinShopType;

        MainThemesData currentTheme = GetSkin();
        bool isBoySkin = currentTheme.isBoySkin;
        bool skinUnlockedAlready = false;

        if (skinShopType == SkinShopType.Premium)
        {
            skinUnlockedAlready = currentTheme.premium[skinIndex].isUnlocked;
            headB25.SetActive(GameData.GetDataBool(currentTheme.rescue[1].themeName) && !currentTheme.isDefault && skinIndex == 0 && currentTheme.themeName == "FBLifeFemaleTheme");
        }
        else if (skinShopType == SkinShopType.Rescue)
        {
            skinUnlockedAlready = currentTheme.rescue[skinIndex].IsUnlocked();
            headB25.SetActive(skinIndex == 1 && currentTheme.themeName == "FBLifeFemaleTheme");
        }
        else if (skinShopType == SkinShopType.Coin)
        {
            int unlockLevel = currentTheme.coin[skinIndex].level;
            skinUnlockedAlready = currentTheme.coin[skinIndex].IsUnlocked();
            // Same swap as in SkinShopItem.SetData: coin entry 8 reports rescue entry 9's
            // ownership while its own level is below 9.
            if (unlockLevel < 9 && skinIndex == 8)
                skinUnlockedAlready = currentTheme.rescue[9].IsUnlocked();

            headB25.SetActive(skinIndex == 0 && currentTheme.themeName == "FBLifeFemaleTheme");
        }
        else if (skinShopType == SkinShopType.Weapon)
        {
            skinUnlockedAlready = currentTheme.weapons[skinIndex].isUnlocked;
            if (currentTheme.themeName == "FBLifeMaleTheme" && skinIndex == 0)
                headB25.SetActive(false);
            else
                headB25.SetActive(skinUnlockedAlready && currentTheme.themeName == "FBLifeFemaleTheme");
        }

        lockWeaponObject.SetActive(false);
        premiumInfo.SetActive(false);
        // True on the premium tab when skinIndex equals the count of available coin skins, for
        // example two available and skinIndex 2. Only then does the random button show and, after
        // 0.25 s, the theme-level coin price appear at size 65.
        bool stayInPremiumScroll = premiumScroll.activeInHierarchy && skinCoinsAvailable != null && skinIndex == skinCoinsAvailable.Count;
        Tween checkTween = DOVirtual.DelayedCall(stayInPremiumScroll ? 0.25f : 0f, () =>
        {
            SetButtonWithRandomSkin(stayInPremiumScroll);
            if (stayInPremiumScroll)
            {
                skinCostText.text = currentTheme.GetCoin().ToString();
                skinCostText.fontSize = 65;
                skinCostText.transform.parent.gameObject.SetActive(true);
                premiumInfo.SetActive(true);
            }

            // Separately, when skinIndex equals the available coin entry chosen by skillIndex, the
            // price becomes that coin entry's cost at size 50. When both conditions hold, this
            // later write wins.
            if (skinCoinsAvailable != null && skinCoinsAvailable.Count > 0 && skinIndex == skinCoinsAvailable[skillIndex])
            {
                skinCostText.text = currentTheme.coin[skinIndex].cost.ToString();
                skinCostText.fontSize = 50;
                skinCostText.transform.parent.gameObject.SetActive(true);
                premiumInfo.SetActive(true);
            }
        });
        DOTween.Sequence(checkTween);

        tryButton.SetActive(false);
        // Runs now and again in the delayed callback, so the random button is correct both
        // immediately and after the delay.
        SetButtonWithRandomSkin(stayInPremiumScroll);

        if (skinUnlockedAlready)
        {
            getAdsButton.SetActive(false);
            selectButton.SetActive(skinShopType == SkinShopType.Weapon);

            // A saved flag under the theme's own name greys out and disables the select button.
            // Only the not-owned branch below resets colour and interactable, so this look stays
            // until such an entry is checked.
            if (GameData.GetDataBool(currentTheme.themeName))
            {
                selectButton.transform.localPosition = Vector3.down * 9;
                selectButton.GetComponent<Image>().color = new Color(0.7372549f, 0.7372549f, 0.7372549f);
                selectButton.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = Config.GetNoti(isBoySkin ? 57 : 58);
                selectButton.GetComponent<Button>().interactable = false;
            }
        }
        else
        {
            // The checks below use activeInHierarchy, which reads false whenever the panel itself
            // is inactive, so positions and the weapon lock then follow that case.
            if (skinShopType == SkinShopType.Rescue)
            {
                // Rescue and coin entries offer ads and select once the player's level reaches the
                // entry's level, and offer try only when HasTry allows it.
                getAdsButton.SetActive(currentTheme.rescue[skinIndex].level <= GameController.ShareInstance.playerData.level);

                if (getAdsButton.activeInHierarchy)
                    getAdsButton.transform.localPosition = Vector3.down * 7.4f;

                skinCostText.transform.parent.gameObject.SetActive(true);
                skinCostText.text = "Free";
                skinCostText.fontSize = 65;
                premiumInfo.SetActive(true);

                selectButton.SetActive(currentTheme.rescue[skinIndex].level <= GameController.ShareInstance.playerData.level);
                tryButton.SetActive(currentTheme.rescue[skinIndex].HasTry());

                // With the try button shown, select moves 9 units left to make room for it.
                if (tryButton.activeInHierarchy)
                    selectButton.transform.localPosition = Vector3.down * 7.4f + Vector3.left * 9;
            }
            else if (skinShopType == SkinShopType.Coin)
            {
                getAdsButton.SetActive(currentTheme.coin[skinIndex].level <= GameController.ShareInstance.playerData.level);

                if (getAdsButton.activeInHierarchy)
                    getAdsButton.transform.localPosition = Vector3.down * 7.4f;

                skinCostText.transform.parent.gameObject.SetActive(true);
                skinCostText.text = currentTheme.coin[skinIndex].cost.ToString();
                skinCostText.fontSize = 50;
                premiumInfo.SetActive(true);
                premiumInfo.GetComponentInChildren<TextMeshProUGUI>().text = Config.GetNoti(isBoySkin ? 20 : 21);

                // The select button's x offset comes from Config.skinX for the current language.
                selectButton.transform.localPosition = Config.skinX[LangMgr.GetLang()] * Vector3.left + Vector3.down * 7.4f;
                selectButton.SetActive(currentTheme.coin[skinIndex].level <= GameController.ShareInstance.playerData.level);
                tryButton.SetActive(currentTheme.coin[skinIndex].HasTry());
            }
            else if (skinShopType == SkinShopType.Weapon)
            {
                if (currentTheme.weapons[skinIndex].isLocked)
                    selectButton.SetActive(false);
                else
                {
                    selectButton.SetActive(true);
                    // The key order is reversed from the other pairs: 61 for boy skins and 60 for
                    // girl skins.
                    selectButton.GetComponentInChildren<TextMeshProUGUI>().text = Config.GetNoti(isBoySkin ? 61 : 60);
                    selectButton.transform.localPosition = Vector3.down * 9;
                }

                tryButton.SetActive(currentTheme.weapons[skinIndex].HasTry());
                getAdsButton.SetActive(false);

                if (currentTheme.weapons[skinIndex].isLocked == false && tryButton.activeInHierarchy == false)
                    selectButton.GetComponent<RectTransform>().localPosition = Vector3.down * 7.4f;

                // The weapon lock overlay shows only for a locked weapon that has no select
                // button.
                lockWeaponObject.SetActive(!selectButton.activeInHierarchy && currentTheme.weapons[skinIndex].isLocked);
            }
            else
            {
                getAdsButton.SetActive(false);

                tryButton.SetActive(false);

                if (selectButton.activeInHierarchy == false)
                    selectButton.SetActive(true);

                // Premium entries replace the music with the looping premium sound.
                SoundManager.Instance.StopMusic();
                SoundManager.Instance.Play(SoundManager.Instance.premium, loop: true);


                premiumInfo.SetActive(true);
            }

            StartCoroutine(selectButton.GetComponent<RectTransform>().AniBubble());


            getAdsButton.GetComponent<Image>().color = new Color(1, 1, 1);
            selectButton.GetComponent<Image>().color = new Color(1, 1, 1);

            selectButton.GetComponent<Button>().interactable = true;

            // Only entries not yet owned get a preview here.
            SetSkin();
        }

        SetAnimIdle();
    }

    /// <summary>
    /// Uses the select idle when the entry is the available coin skin at skillIndex, and the
    /// default animation otherwise.
    /// </summary>
    private void SetAnimIdle()
    {
        SetAnimation(skinCoinsAvailable != null && skinCoinsAvailable.Count > 0 && skinIndex == skinCoinsAvailable[skillIndex]);
    }

    /// <summary>
    /// On success, the entry at skinIndex of the selected type is unlocked, and a skin is stored as
    /// CurrentTheme, which every preview restores. A coin skin not owned yet is bought first.
    /// </summary>
    public void SelectSkinClick()
    {
        MainThemesData currentTheme = GetSkin();

        // Example: a cost of 300 with 250 coins opens the coin request and returns. With 400
        // coins, 300 are taken through AddedCoin and the entry is flagged.
        if (skinShopType == SkinShopType.Coin && !currentTheme.GetSkinFalg(skinIndex, skinShopType))
        {
            // Short of coins, the coin request opens instead.
            int cost = currentTheme.coin[skinIndex].cost;
            if (SaveData.Instance.Coin < cost)
            {
                coinRequest.SetActive(true);
                return;
            }
            SaveData.Instance.AddedCoin(-cost, false);
            currentTheme.SetSkinFalg(skinIndex, true, skinShopType);
        }

        if (currentTheme.GetSkinFalg(skinIndex, skinShopType))
        {
            SoundManager.Instance.Play(SoundManager.Instance.clickPopup);

            AnalyticsService.LogEvent("rw_use", "skin_index", skinIndex);

            // Weapons are only marked unlocked; they do not change CurrentTheme.
            if (skinShopType == SkinShopType.Weapon)
            {
                currentTheme.weapons[skinIndex].isUnlocked = true;
                AchievementInfo.Unlock(TypeAchievement.UnlockSword, currentTheme.weapons[skinIndex].fireName);
            }
            else
            {
                ThemeSkinData selected = skinShopType == SkinShopType.Premium ? currentTheme.premium[skinIndex] : skinShopType == SkinShopType.Rescue ? currentTheme.rescue[skinIndex] : currentTheme.coin[skinIndex];
                selected.isUnlocked = true;
                GameData.SetDataBool(selected.themeName, true);
                // Saves the entry's flag, the theme's flag and CurrentTheme, which SetSkin's
                // delayed restore reads.
                GameData.SetDataBool(currentTheme.themeName, true);

                GameData.SetDataString("CurrentTheme", selected.themeName);
                AchievementInfo.Unlock(TypeAchievement.UnlockSkin, selected.selectName);
            }

            if (randoming)
            {
                int finalRandomSkin = -1;

                // The logged value is the index plus one for rescue and coin, for example 3 for
                // index 2, and -1 for any other type.
                if (skinShopType == SkinShopType.Rescue)
                    finalRandomSkin = skinIndex + 1;
                else if (skinShopType == SkinShopType.Coin)
                    finalRandomSkin = skinIndex + 1;

                Debug.Log("finalRandomSkin " + finalRandomSkin);
                AnalyticsService.LogEvent("store_random_complete", "final_random_skin", finalRandomSkin);
            }

            // CheckSkin already calls SetAnimIdle, and calls SetSkin for entries not owned; here
            // SetSkin and SetAnimIdle also run for owned entries.
            CheckSkin(skinIndex, skinShopType);
            SetSkin();
            SetAnimIdle();
        }
        else
        {
            // When the entry is not flagged, this hides any loading overlay and shows notice 28.
            LoadingFX.Instance.Loading(false);
            SoundManager.Instance.Play(SoundManager.Instance.clickPopup);

            ToastMgr.Instance.Show(Config.GetNoti(28));
            AnalyticsService.LogEvent("skin_used_checked");
        }
    }

    /// <summary>
    /// skin captures the index at click time for the analytics in both callbacks. skinShopType, and
    /// SelectSkinClick's own use of skinIndex, are read only when the ad finishes. Neither callback
    /// reads its parameter named success.
    /// </summary>
    public void GetAdsClick()
    {
        SoundManager.Instance.Play(SoundManager.Instance.clickPopup);

        int skin = skinIndex;
        MainThemesData currentTheme = GetSkin();

        AnalyticsService.LogEvent("rw_btn_show", "skin_index", skin);
        if (skinShopType == SkinShopType.Rescue)
            AnalyticsService.LogEvent("store_rw_rescue_watch_ads", "skin_index", skin);
        else if (skinShopType == SkinShopType.Coin)
            AnalyticsService.LogEvent("store_rw_coin_watch_ads", "skin_index", skin);

        LoadingFX.Instance.Loading(true);

        // The first callback runs when the ad completes and the second when it fails. Both hide
        // the loading overlay.
        ManagerAds.Instance.ShowRewardedAds(success =>
        {
            AnalyticsService.LogEvent("rw_watch_complete", "skin_index", skin);

            if (skinShopType == SkinShopType.Rescue)
                AnalyticsService.LogEvent("store_rw_rescue_watch_ads_complete", "skin_index", skin);
            else if (skinShopType == SkinShopType.Coin)
                AnalyticsService.LogEvent("store_rw_coin_watch_ads_complete", "skin_index", skin);

            // The entry is flagged through SetSkinFalg before SelectSkinClick checks it with
            // GetSkinFalg.
            currentTheme.SetSkinFalg(skin, true, skinShopType);
            LoadingFX.Instance.Loading(false);

            SelectSkinClick();
        }, success =>
        {
            AnalyticsService.LogEvent("rw_watch_failed", "skin_index", skin);
            LoadingFX.Instance.Loading(false);

            ToastMgr.Instance.Show(Config.GetNoti(26));
        });
    }

    /// <summary>
    /// The try counter is raised before logging, so the logged count includes this try; for
    /// example, currentLog 2 logs 3. Weapons log fire_type as the index plus one instead.
    /// </summary>
    public void TryClick()
    {
        SoundManager.Instance.Play(SoundManager.Instance.clickPopup);

        int skin = skinIndex;
        MainThemesData currentTheme = GetSkin();

        if (skinShopType == SkinShopType.Rescue)
            currentTheme.rescue[skin].currentLog += 1;
        else if (skinShopType == SkinShopType.Coin)
            currentTheme.coin[skin].currentLog += 1;

        AnalyticsService.LogEvent("rw_btn_show", "skin_index", skin);
        if (skinShopType == SkinShopType.Rescue)
            AnalyticsService.LogEvent("store_try_rescue_watch_ads", "skin_index", skin, "log_count", currentTheme.rescue[skin].currentLog);
        else if (skinShopType == SkinShopType.Coin)
            AnalyticsService.LogEvent("store_try_coin_watch_ads", "skin_index", skin, "log_count", currentTheme.coin[skin].currentLog);
        else if (skinShopType == SkinShopType.Weapon)
            AnalyticsService.LogEvent("store_try_weapon_watch_ads", "skin_index", skin, "fire_type", skin + 1);
        LoadingFX.Instance.Loading(true);

        ManagerAds.Instance.ShowRewardedAds(success =>
        {
            AnalyticsService.LogEvent("rw_watch_complete", "skin_index", skin);
            if (skinShopType == SkinShopType.Rescue)
                AnalyticsService.LogEvent("store_try_rescue_watch_ads_complete", "skin_index", skin, "log_count", currentTheme.rescue[skin].currentLog);
            else if (skinShopType == SkinShopType.Coin)
                AnalyticsService.LogEvent("store_try_coin_watch_ads_complete", "skin_index", skin, "log_count", currentTheme.coin[skin].currentLog);
            else if (skinShopType == SkinShopType.Weapon)
                AnalyticsService.LogEvent("store_try_weapon_watch_ads_complete", "skin_index", skin, "fire_type", skin + 1);
            LoadingFX.Instance.Loading(false);
            SoundManager.Instance.Play(SoundManager.Instance.clickPopup);

            // The entry is flagged and then only previewed: SetSkin's delayed callback restores
            // the saved CurrentTheme, and TryClick itself never writes CurrentTheme. Premium
            // entries get no preview.
            currentTheme.SetSkinFalg(skin, true, skinShopType);


            if (skinShopType == SkinShopType.Rescue)
                SetSkin();
            else if (skinShopType == SkinShopType.Coin)
                SetSkin();
            else if (skinShopType == SkinShopType.Weapon)
                SetSkin();
        }, success =>
        {
            AnalyticsService.LogEvent("rw_watch_failed", "skin_index", skin);
            LoadingFX.Instance.Loading(false);

            ToastMgr.Instance.Show(Config.GetNoti(26));
        });
    }

    public void OpenPremiumInfo()
    {
        // Toggles the "Open" parameter. Opening also shows the animator object.
        if (animator.GetBool("Open"))
            animator.SetBool("Open", false);
        else
        {
            LoadingFX.Instance.Loading(false);

            SoundManager.Instance.Play(SoundManager.Instance.clickPopup);
            animator.SetBool("Open", true);

            // Closing only clears the parameter and leaves this object active; Close is what hides
            // it.
            animator.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the selected entry on the preview for a moment. needSave is cleared on every
    /// UIButtonAudio and UIElementEffect under this panel, inactive ones included. The preview is
    /// scaled 1.5x and given the entry's skin. The callback passed to ActiveGameObjectDelay with
    /// 0.15 then switches the first child off and on, restores the saved CurrentTheme (DefaultTheme
    /// when none is stored), resets the scale and updates the home screen theme.
    /// </summary>
    private void SetSkin()
    {
        MainThemesData currentTheme = GetSkin();

        UIButtonAudio[] buttons = GetComponentsInChildren<UIButtonAudio>(true);
        foreach (UIButtonAudio button in buttons)
            button.needSave = false;

        UIElementEffect[] elements = GetComponentsInChildren<UIElementEffect>(true);
        foreach (UIElementEffect element in elements)
            element.needSave = false;


        playerFire.transform.parent.localScale = 1.5f * Vector3.one;

        if (skinShopType == SkinShopType.Premium)
            playerFire.Skeleton.SetSkin(currentTheme.premium[skinIndex].themeName);
        else if (skinShopType == SkinShopType.Rescue)
            playerFire.Skeleton.SetSkin(currentTheme.rescue[skinIndex].themeName);
        else if (skinShopType == SkinShopType.Coin)
            playerFire.Skeleton.SetSkin(currentTheme.coin[skinIndex].themeName);
        else if (skinShopType == SkinShopType.Weapon)
            playerFire.Skeleton.SetSkin(currentTheme.weapons[skinIndex].fireName);

        // Resets slots so attachments from the earlier skin do not carry over. Unlike
        // SkinShopItem.SetSkin, the pose is not re-applied here.
        playerFire.Skeleton.SetSlotsToSetupPose();

        playerFire.transform.GetChild(0).gameObject.ActiveGameObjectDelay(0.15f, () =>
        {
            playerFire.transform.GetChild(0).gameObject.SetActive(false);
            playerFire.transform.GetChild(0).gameObject.SetActive(true);

            playerFire.Skeleton.SetSkin(GameData.GetDataString("CurrentTheme", "DefaultTheme"));
            playerFire.Skeleton.SetSlotsToSetupPose();
            playerFire.transform.parent.localScale = Vector3.one;

            HomeSkinUI.UpdateTheme();
        });
    }

    /// <summary>
    /// Chooses the idle clip: when select is set, it uses idle2 for boy skins and idle_2 for girl
    /// skins; otherwise win or dance. Only the boy's win clip plays once. For example, an
    /// unselected boy gives win without looping, and a selected boy gives idle2 looping. The clip
    /// restarts only when track 0 is empty or playing a different name.
    /// </summary>
    private void SetAnimation(bool select = false)
    {
        if (justSet)
        {
            print("just set");
            return;
        }

        MainThemesData currentTheme = GetSkin();
        string[] anims = currentTheme.isBoySkin ? boyAnim : girlAnim;

        string setAnim = anims[UnityEngine.Random.Range(0, anims.Length)];
        if (select)
            setAnim = currentTheme.isBoySkin ? "idle2" : "idle_2";


        bool targetLoop = !currentTheme.isBoySkin || !(setAnim == boyAnim[0]);

        if (playerFire.AnimationState.GetCurrent(0) == null || playerFire.AnimationState.GetCurrent(0).Animation.Name != setAnim)
        {
            SetAnimation(setAnim, targetLoop);
        }
    }
    /// <summary>
    /// Logs the name of a Spine event.
    /// </summary>
    private void HandleAnimationStateEvent(TrackEntry trackEntry, Event e)
    {
        print(e.Data.Name);
    }

    /// <summary>
    /// Clears all tracks only when track 0 holds a different clip, then sets the clip on track 0
    /// anyway, so calling with the current name restarts it without clearing. The callback is
    /// attached to Complete, which Spine raises at the end of every loop for a looping clip.
    /// </summary>
    public void SetAnimation(string name, bool loop, float timeScale = 1f, Action _callBack = null)
    {
        if (playerFire.AnimationState.GetCurrent(0) == null || playerFire.AnimationState.GetCurrent(0).Animation.Name != name)
        {
            playerFire.AnimationState.ClearTracks();
        }

        var entry = playerFire.AnimationState.SetAnimation(0, name, loop);
        entry.TimeScale = timeScale;

        if (_callBack != null)
        {
            entry.Complete += delegate(TrackEntry trackEntry) { _callBack(); };
        }
    }

    /// <summary>
    /// Returns the preview to its idle choice when a clip completes.
    /// </summary>
    private void AnimationState_Complete(TrackEntry trackEntry)
    {
        SetAnimIdle();
    }

    /// <summary>
    /// Returns 0 before Start has built the list.
    /// </summary>
    public int GetSkinCoinsAvalalable()
    {
        return skinCoinsAvailable != null ? skinCoinsAvailable.Count : 0;
    }

    public void StartRandom()
    {
        StartCoroutine(IERandom());
    }

    /// <summary>
    /// Plays the draw animation, then grants and selects the drawn slot. The button must hold at
    /// least nine SkeletonGraphic components in order: four top reels, four bottom reels and the
    /// result figure.
    /// </summary>
    private IEnumerator IERandom()
    {
        randoming = true;

        MainThemesData currentTheme = GetSkin();

        SkeletonGraphic[] skeletons = buyRandomButton.GetComponentsInChildren<SkeletonGraphic>();

        SkeletonGraphic[] randomTopSkeleton =
        {
            skeletons[0],
            skeletons[1],
            skeletons[2],
            skeletons[3]
        };

        SkeletonGraphic[] randomBottomSkeleton =
        {
            skeletons[4],
            skeletons[5],
            skeletons[6],
            skeletons[7]
        };

        SkeletonGraphic result = skeletons[8];
        result.transform.parent.parent.parent.localScale = Vector3.one * 1.25f;
        result.transform.parent.parent.parent.localPosition = Vector3.zero;

        SetButtonWithRandomSkin(set: false);

        buyRandomButton.transform.GetChild(0).gameObject.SetActive(true);
        // The slot comes from a stored counter, and the counter is saved as the slot plus one at
        // the end, so successive runs give 0, 1, 2, 0 and so on. The slot also indexes the rescue
        // and coin lists, which need at least three entries.
        int slot = PlayerPrefs.GetInt("A_Skin_RandomCount") % 3;
        // Stored so that ClosePanelAnim can log it for the rescue tab.
        currentTheme.rescueRandomSkinIndex = slot;
        foreach (SkeletonGraphic sg in randomTopSkeleton)
        {
            sg.Skeleton.SetSkin(currentTheme.rescue[slot].themeName);
            sg.GetComponent<RectTransform>().anchoredPosition = new Vector2(44.4f, 0f);
            sg.AnimationState.ClearTracks();
            // Top reels run at 4x speed. The result, at 5x, rises to y 150 over 1.45 s while
            // RandomSkinMove moves the strip.
            sg.AnimationState.TimeScale = 4;
            sg.AnimationState.SetAnimation(0, "Run_full", true);
        }

        RectTransform result_rt = result.GetComponent<RectTransform>();
        result.gameObject.SetActive(true);
        result.Skeleton.SetSkin(currentTheme.rescue[slot].themeName);
        result_rt.anchoredPosition = new Vector2(400f, 0f);
        result.AnimationState.ClearTracks();
        result.AnimationState.TimeScale = 5;
        result.AnimationState.SetAnimation(0, "Run_full", true);
        Tween result_y = result_rt.DOAnchorPos(new Vector2(400f, 150f), 1.45f);
        Tween randomMove = buyRandomButton.GetComponent<RandomSkinMove>().Move(new Vector2(0f, 1f));
        yield return new WaitUntil(() => result_y.IsComplete());


        // Shake strength grows with the scroll's horizontal speed: three times its absolute x
        // velocity, capped at 7777, plus 7.7. For example, a velocity of -100 gives 307.7.
        float innertia = Mathf.Clamp(Mathf.Abs(buyRandomButton.transform.GetChild(0).GetComponent<ScrollRect>().velocity.x) * 3f, 0f, 7777f);
        result_rt.DOShakeAnchorPos(2f, 7.7f + innertia);


        // Realtime waits ignore Time.timeScale.
        yield return new WaitForSecondsRealtime(2f);

        foreach (SkeletonGraphic sg in randomBottomSkeleton)
        {
            sg.Skeleton.SetSkin(currentTheme.coin[slot].themeName);
            sg.GetComponent<RectTransform>().anchoredPosition = new Vector2(44.4f, 0f);
            sg.AnimationState.ClearTracks();
            sg.AnimationState.TimeScale = 4;
            sg.AnimationState.SetAnimation(0, "Run_full", true);
        }

        result_y = result_rt.DOAnchorPos(new Vector2(400f, -150f), 1.45f);
        // Waits for both the result's fall and the strip move before killing them and centring the
        // result, which then shows the coin skin for 2.5 s.
        yield return new WaitUntil(() => result_y.IsComplete() && randomMove.IsComplete());
        randomMove.Kill();
        result_rt.DOKill();
        result_rt.anchoredPosition = Vector2.zero;


        result.Skeleton.SetSkin(currentTheme.coin[slot].themeName);
        result.AnimationState.ClearTracks();
        result.AnimationState.SetAnimation(0, "Run_full", true);
        yield return new WaitForSecondsRealtime(2.5f);


        buyRandomButton.transform.GetChild(0).gameObject.SetActive(false);

        foreach (SkeletonGraphic sg in randomTopSkeleton)
            sg.GetComponent<RectTransform>().anchoredPosition = new Vector2(44.4f, 0f);

        foreach (SkeletonGraphic sg in randomBottomSkeleton)
            sg.GetComponent<RectTransform>().anchoredPosition = new Vector2(44.4f, 0f);

        result.gameObject.SetActive(false);

        // For the tested theme name, both drawn skins are flagged and the coin one is selected;
        // other themes get only the rescue skin. SelectSkinClick runs its usual path, including
        // the coin purchase check when GetSkinFalg reports the entry as not owned. randoming is
        // still true at that point, so the final slot is logged.
        if (currentTheme.themeName == "FBLifeFemaleTheme")
        {
            GameData.SetDataBool(currentTheme.rescue[slot].themeName, true);
            GameData.SetDataBool(currentTheme.coin[slot].themeName, true);

            CheckSkin(slot, SkinShopType.Coin);
            SelectSkinClick();
        }
        else
        {
            GameData.SetDataBool(currentTheme.rescue[slot].themeName, true);

            CheckSkin(slot, SkinShopType.Rescue);
            SelectSkinClick();
        }

        SetButtonWithRandomSkin(set: true);

        randoming = false;
        PlayerPrefs.SetInt("A_Skin_RandomCount",slot+1);
    }

    /// <summary>
    /// Shows the random button only when set is true and at least one of rescue entry 5 and coin
    /// entry 5 has no saved flag. For example, rescue 5 saved and coin 5 not saved gives check 1,
    /// so the button shows.
    /// </summary>
    private void SetButtonWithRandomSkin(bool set)
    {
        MainThemesData currentTheme = GetSkin();
        bool showRescueRandom = !GameData.GetDataBool(currentTheme.rescue[5].themeName);
        bool showCoinRandom = !GameData.GetDataBool(currentTheme.coin[5].themeName);
        int check = 0;
        if (showRescueRandom)
            check++;

        if (showCoinRandom)
            check++;

        buyRandomButton.SetActive(set && check > 0);
    }

    /// <summary>
    /// For each rescue cell whose level is above the player's, activates the cell's second child,
    /// but only when the theme's names at 4 and 0 are equal. This only turns that child on; nothing
    /// here turns it off. IndexOf maps each cell to its rescue entry, which relies on the name sort
    /// in Start.
    /// </summary>
    private void CheckLock()
    {
        MainThemesData currentTheme = GetSkin();

        foreach (SkinShopItem item in skinRescueItems)
        {
            if (currentTheme.names[4] == currentTheme.names[0] &&
                GameController.ShareInstance.playerData.level < currentTheme.rescue[skinRescueItems.IndexOf(item)].level)
            {
                item.transform.GetChild(1).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the rescue dot if any unlocked entry has no saved flag under its notifName; one such
    /// entry is enough.
    /// </summary>
    private void CheckRescueNotif()
    {
        MainThemesData currentTheme = GetSkin();

        bool showDot = false;
        for (int i = 0; i < currentTheme.rescue.Count; i++)
        {
            if (GameData.GetDataBool(currentTheme.rescue[i].notifName) == false &&
                currentTheme.rescue[i].IsUnlocked())
            {
                showDot = true;
            }
        }

        rescueNotifiObject.SetActive(showDot);
    }

    /// <summary>
    /// Applies the same rule as CheckRescueNotif to the coin entries and the coin dot.
    /// </summary>
    private void CheckSkinCoinNotif()
    {
        MainThemesData currentTheme = GetSkin();

        bool showDot = false;
        for (int i = 0; i < currentTheme.coin.Count; i++)
        {
            if (GameData.GetDataBool(currentTheme.coin[i].notifName) == false &&
                currentTheme.coin[i].IsUnlocked())
            {
                showDot = true;
            }
        }

        coinNotifiObject.SetActive(showDot);
    }

    /// <summary>
    /// Blocked while a draw runs, showing notice 62 instead. Otherwise it kills tweens with id
    /// SkinShopTween, logs the close events and calls Close, which only hides the animator object.
    /// </summary>
    public void ClosePanelAnim()
    {
        if (randoming)
        {
            ToastMgr.Instance.Show(Config.GetNoti(62));
            return;
        }

        SoundManager.Instance.Play(SoundManager.Instance.clickPopup);
        DOTween.Kill("SkinShopTween");

        AnalyticsService.LogEvent("store_close");

        MainThemesData currentTheme = GetSkin();

        // The rescue tab logs rescueRandomSkinIndex; every other tab, premium and weapon included,
        // logs coinRandomSkinIndex. The suffix is boy or girl, taken from isBoySkin.
        if (skinShopType == SkinShopType.Rescue)
        {
            AnalyticsService.LogEvent("finish_store_rescue_" + (currentTheme.isBoySkin ? "boy" : "girl"), "skin_index", currentTheme.rescueRandomSkinIndex);
        }
        else
        {
            AnalyticsService.LogEvent("finish_store_coin_" + (currentTheme.isBoySkin ? "boy" : "girl"), "skin_index", currentTheme.coinRandomSkinIndex);
        }

        Close();
    }
}
