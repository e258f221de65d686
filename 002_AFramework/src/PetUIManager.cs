using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using TMPro;
using System.Collections.Generic;
using Spine.Unity;
using System;
using System.Runtime.InteropServices;
public class PetUIManager : SingletonMonoBehaviour<PetUIManager>
{

    /// <summary>
    /// Static, so one value is shared by every instance for the app session, and Unity does not
    /// serialize it.
    /// </summary>
    [Header("Coin Pet")] public static string lastTimes;
    [SerializeField] private int coinsPerSec;
    [SerializeField] private SkeletonGraphic skeletonCoinPets;

    private string animCoinPet_Idle;
    private string animCoinPet_CoinUp;
    private string currentAnimCoinPets;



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
    /// <summary>
    /// Public, so Unity still serializes it; HideInInspector only keeps it out of the Inspector.
    /// </summary>
    [HideInInspector] public int indexIdPetSelect;
    [Header("Set VFX Unlock")]
    [SerializeField] private ParticleSystem vfx;
    [Header("Set Animation UI Pets")]
    [SerializeField] private Animator animator;



    public void ClosePanelAnim()
    {
    }

    void OnEnable()
    {
    }
    void SetDataListPets()
    {
    }

    public void SetSelectPet(int _id)
    {
    }

    /// <summary>
    /// Callers may leave out _callBack; C# then passes null for it.
    /// </summary>
    private void SetAnimCoinPets(string name, bool loop, [Optional] Action _callBack)
    {
    }
    void SetSkinPet()
    {
    }
    IEnumerator SetSkin()
    {
        return null;
    }

    public void CheckCoinPerSec(bool isEnabled = false)
    {
    }


    void CheckCoinCollect(bool isEnabled)
    {
    }
    IEnumerator StartAddCoins()
    {
        return null;
    }


    /// <summary>
    /// Unity also calls this when the object is destroyed while active, not only when it is hidden.
    /// </summary>
    private void OnDisable()
    {
    }
    public void ClaimCoin()
    {
    }


    void CheckShowHand()
    {
    }


    public void ClickBtnAds()
    {
    }

    void ShowEffUnlockPet(int idPet)
    {
    }
    void HideVfx()
    {
    }
    public void ClickBtnSelect()
    {
    }

    public void ClickBtnUnSelect()
    {
    }


    public void ClosePanel()
    {
    }
}
