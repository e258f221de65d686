/*
 * Runs the pet panel. SetSelectPet is the central refresh: it fills the profile, picks the button
 * and redraws every list cell after each change. Pets unlock through ads counted per id in
 * PlayerPrefs, and the chosen pet is saved as PetUsing. When that pet earns coins, a coroutine
 * ticks each real second. It turns the time since lastTimes into a collectable amount, a progress
 * bar and a coin-pet animation. ClaimCoin pays the amount out and restarts the clock.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using TMPro;
using System.Collections.Generic;
using Spine.Unity;
using System;
public class PetUIManager : SingletonMonoBehaviour<PetUIManager>
{

    /// <summary>
    /// This holds the accrual start as an "o" round-trip string, and empty means nothing accrues.
    /// Because it is static, it outlives the panel being disabled and reopened.
    /// </summary>
    [Header("Coin Pet")] public static string lastTimes;

    /// <summary>
    /// Saved keys: the id of the pet in use (-1 for none), the ads watched for a pet, and whether
    /// the hand tutorial was done.
    /// </summary>
    public const string PetUsingKey = "PetUsing";
    private const string PetAdsKey = "PetAds_";
    private const string HandTutorialKey = "PetHandTutorial";

    public static int PetUsing
    {
        // The value is read from PlayerPrefs on every access, and it is -1 when the key was never
        // set.
        get => PlayerPrefs.GetInt(PetUsingKey, -1);
        set => PlayerPrefs.SetInt(PetUsingKey, value);
    }
    [SerializeField] private int coinsPerSec;
    [SerializeField] private SkeletonGraphic skeletonCoinPets;

    private string animCoinPet_Idle = "idle";
    private string animCoinPet_CoinUp = "coin_up";
    private string currentAnimCoinPets;
    private Coroutine addCoins;



    [SerializeField] GameObject btnHandTutorial;
    [SerializeField] private TextMeshProUGUI coinCanCollecText;

    [Header("SetData")]
    [SerializeField] private PetItemUI[] petItemUIs;
    [SerializeField] private PetsScriptableObject dataPets;
    [SerializeField] private SkeletonGraphic skeletonPets;
    [Header("Player")]
    [SerializeField] private SkeletonGraphic skeletonPlayer;
    [SerializeField] private GameObject headB25;
    [Header("Info Pets")]
    [SerializeField] private TextMeshProUGUI txt_NamePetProfile;
    [SerializeField] private TextMeshProUGUI txt_DescriptionProfile;
    [SerializeField] private TextMeshProUGUI txt_ValueAdsProfile;
    [SerializeField] private TextMeshProUGUI txt_ValuePerCoins;

    [SerializeField] private GameObject btn_Ads;
    [SerializeField] private GameObject btn_Select;
    [SerializeField] private GameObject btn_UnSelect;
    [SerializeField] private GameObject objPerCoins;
    [SerializeField] private GameObject glowCircleVFX;
    [Header("Coin progress")]
    private float maxWithLine;
    [SerializeField] private RectTransform lineProgress;
    [SerializeField] private GameObject progress;
    [HideInInspector] public int indexIdPetSelect;
    [Header("Set VFX Unlock")]
    [SerializeField] private ParticleSystem vfx;
    [Header("Set Animation UI Pets")]
    [SerializeField] private Animator animator;



    public void ClosePanelAnim()
    {
        animator.SetTrigger("Close");
    }

    void OnEnable()
    {
        // The full bar width is captured once, on the first enable, before any tick has resized
        // the bar.
        if (maxWithLine == 0f)
        {
            maxWithLine = lineProgress.sizeDelta.x;
        }
        // The list must hold at least one pet for the fallback.
        SetSelectPet(PetUsing >= 0 ? PetUsing : dataPets.listPettInfo[0].idPet);
        StartCoroutine(SetSkin());
        CheckShowHand();
        CheckCoinPerSec(true);
    }
    void SetDataListPets()
    {
        // The loop stops at the shorter array, so extra cells keep their old data and extra pets
        // get no cell.
        for (int i = 0; i < petItemUIs.Length && i < dataPets.listPettInfo.Length; i++)
        {
            petItemUIs[i].SetData(dataPets.listPettInfo[i].spritePets, dataPets.listPettInfo[i].idPet);
        }
    }

    private PetInfo GetPet(int _id)
    {
        // The result is null when no pet has the id, so every id passed here must exist in the
        // list.
        return System.Array.Find(dataPets.listPettInfo, p => p.idPet == _id);
    }

    private int AdsWatched(int _id)
    {
        // The key is the prefix plus the id, for example "PetAds_3", and it defaults to 0.
        return PlayerPrefs.GetInt(PetAdsKey + _id, 0);
    }

    /// <summary>
    /// A pet is unlocked once its number of ads has been watched.
    /// </summary>
    public bool IsUnlocked(int _id)
    {
        // For example, 2 ads watched of 3 is still locked, and a pet needing 0 ads is unlocked
        // from the start.
        return AdsWatched(_id) >= GetPet(_id).numberAds;
    }

    /// <summary>
    /// Shows the pet's profile and the button that fits: ads while locked, select or unselect once
    /// it is owned.
    /// </summary>
    public void SetSelectPet(int _id)
    {
        indexIdPetSelect = _id;
        PetInfo pet = GetPet(_id);
        txt_NamePetProfile.text = pet.namePet;
        txt_DescriptionProfile.text = pet.description;
        // The clamp keeps the label at its limit, so 5 watched of 3 shows "3/3".
        txt_ValueAdsProfile.text = Mathf.Min(AdsWatched(_id), pet.numberAds) + "/" + pet.numberAds;
        txt_ValuePerCoins.text = pet.coinPerSecValues + "/s";
        objPerCoins.SetActive(pet.coinPerSecValues > 0);

        bool unlocked = IsUnlocked(_id);
        btn_Ads.SetActive(!unlocked);
        // Exactly one of the three buttons is active: ads while locked, select when owned but not
        // in use, and unselect when in use.
        btn_Select.SetActive(unlocked && PetUsing != _id);
        btn_UnSelect.SetActive(unlocked && PetUsing == _id);

        SetSkinPet();
        SetDataListPets();
    }

    private void SetAnimCoinPets(string name, bool loop, Action _callBack = null)
    {
        // Repeating a name is ignored, so the ticking coroutine does not restart the animation
        // every second.
        if (currentAnimCoinPets == name)
        {
            return;
        }
        currentAnimCoinPets = name;
        Spine.TrackEntry entry = skeletonCoinPets.AnimationState.SetAnimation(0, name, loop);
        if (_callBack != null)
        {
            entry.Complete += trackEntry => _callBack();
        }
    }
    void SetSkinPet()
    {
        skeletonPets.skeletonDataAsset = GetPet(indexIdPetSelect).skeletonDataPet;
        // The skeleton is rebuilt from the new data asset before an animation can be set on it.
        skeletonPets.Initialize(true);
        skeletonPets.AnimationState.SetAnimation(0, "idle", true);
    }

    /// <summary>
    /// The player stands in the panel as on the home screen, a frame after the panel opened.
    /// </summary>
    IEnumerator SetSkin()
    {
        yield return null;
        skeletonPlayer.AnimationState.SetAnimation(0, "idle", true);
        headB25.SetActive(false);
    }

    /// <summary>
    /// The pet in use sets the coins earned per second; the coin counter shows only for a coin pet.
    /// </summary>
    public void CheckCoinPerSec(bool isEnabled = false)
    {
        PetInfo pet = PetUsing >= 0 ? GetPet(PetUsing) : null;
        coinsPerSec = pet != null ? pet.coinPerSecValues : 0;
        // The start time is only set when empty, so switching between coin pets keeps coins
        // already accrued.
        if (coinsPerSec > 0 && string.IsNullOrEmpty(lastTimes))
        {
            lastTimes = DateTime.Now.ToString("o");
        }
        // The counter runs only when the caller asks for it and the pet earns coins.
        CheckCoinCollect(isEnabled && coinsPerSec > 0);
    }


    void CheckCoinCollect(bool isEnabled)
    {
        // Any running loop is stopped first, so at most one StartAddCoins runs.
        if (addCoins != null)
        {
            StopCoroutine(addCoins);
            addCoins = null;
        }
        skeletonCoinPets.gameObject.SetActive(isEnabled);
        progress.SetActive(isEnabled);
        coinCanCollecText.transform.parent.gameObject.SetActive(isEnabled);
        if (isEnabled)
        {
            addCoins = StartCoroutine(StartAddCoins());
        }
    }

    /// <summary>
    /// Whole seconds since the last claim, times the coins per second.
    /// </summary>
    public int CoinCanCollect()
    {
        if (string.IsNullOrEmpty(lastTimes))
        {
            return 0;
        }
        // RoundtripKind parses the "o" string written elsewhere. For example, 12.7 s at 5 per
        // second gives 12 * 5 = 60, and a negative span gives 0.
        double seconds = (DateTime.Now - DateTime.Parse(lastTimes, null, System.Globalization.DateTimeStyles.RoundtripKind)).TotalSeconds;
        return Mathf.Max(0, (int)seconds) * coinsPerSec;
    }

    IEnumerator StartAddCoins()
    {
        while (true)
        {
            int coins = CoinCanCollect();
            coinCanCollecText.text = coins.ToString();
            // The bar tracks the fraction of the current wall-clock second, so 0.25 s past a
            // second gives a quarter of the width.
            lineProgress.sizeDelta = new Vector2(maxWithLine * (float)(DateTime.Now.TimeOfDay.TotalSeconds % 1), lineProgress.sizeDelta.y);
            SetAnimCoinPets(coins > 0 ? animCoinPet_CoinUp : animCoinPet_Idle, true);
            // A realtime wait keeps ticking when Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(1f);
        }
    }


    private void OnDisable()
    {
        // This also cancels a pending HideVfx. The handle is cleared so the next CheckCoinCollect
        // does not stop a finished coroutine.
        CancelInvoke();
        StopAllCoroutines();
        addCoins = null;
    }
    public void ClaimCoin()
    {
        int coins = CoinCanCollect();
        if (coins <= 0)
        {
            return;
        }
        SaveData.Instance.AddedCoin(coins, false, coinCanCollecText.transform.position);
        lastTimes = DateTime.Now.ToString("o");
        coinCanCollecText.text = "0";
        // Clearing the cached name forces the idle animation to replay, even if it is already
        // current.
        currentAnimCoinPets = null;
        SetAnimCoinPets(animCoinPet_Idle, true);
    }


    /// <summary>
    /// The hand points at the ads button until the player has pressed it once.
    /// </summary>
    void CheckShowHand()
    {
        // This depends on btn_Ads having been set by SetSelectPet before it is called.
        btnHandTutorial.SetActive(PlayerPrefs.GetInt(HandTutorialKey, 0) == 0 && btn_Ads.activeSelf);
    }


    public void ClickBtnAds()
    {
        // The flag is saved before the ad's result, so the hand hides whether or not a reward
        // follows.
        PlayerPrefs.SetInt(HandTutorialKey, 1);
        CheckShowHand();
        // The id is captured so that the reward credits the pet shown at the click, even if the
        // selection changes meanwhile.
        int id = indexIdPetSelect;
        ManagerAds.Instance.GetReward(() =>
        {
            PlayerPrefs.SetInt(PetAdsKey + id, AdsWatched(id) + 1);
            if (IsUnlocked(id))
            {
                // The effect plays whenever the count meets the threshold after this increment.
                ShowEffUnlockPet(id);
            }
            SetSelectPet(id);
        });
    }

    void ShowEffUnlockPet(int idPet)
    {
        AnalyticsService.PetTracking(SkinType.Get, idPet);
        glowCircleVFX.SetActive(true);
        vfx.Play();
        // CancelInvoke in OnDisable drops this call if the panel closes first.
        Invoke(nameof(HideVfx), 1.5f);
    }
    void HideVfx()
    {
        glowCircleVFX.SetActive(false);
        vfx.Stop();
    }
    public void ClickBtnSelect()
    {
        PetUsing = indexIdPetSelect;
        AnalyticsService.PetTracking(SkinType.Use, indexIdPetSelect);
        SetSelectPet(indexIdPetSelect);
        // The counter restarts with the newly chosen pet's rate.
        CheckCoinPerSec(true);
    }

    public void ClickBtnUnSelect()
    {
        PetUsing = -1;
        SetSelectPet(indexIdPetSelect);
        // With no pet in use, the rate is 0 and the counter hides.
        CheckCoinPerSec(true);
    }


    /// <summary>
    /// Called by the close animation's event at its end.
    /// </summary>
    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }
}
