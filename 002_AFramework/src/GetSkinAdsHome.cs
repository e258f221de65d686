using Spine.Unity;
using UnityEngine;

/// <summary>
/// Private serialized fields, so their values come from the Inspector.
/// </summary>
public class GetSkinAdsHome : MonoBehaviour
{
    // Fields
    [SerializeField]
    [Header("REFERENCES")]
    private SkeletonGraphic playerFire;
    [SerializeField]
    private int indexSkin;
    [SerializeField]
    private int[] skinList;
    [SerializeField]
    private GameObject heathButton;

    /// <summary>
    /// Skins are named by their index, as the player's skins are saved (PlayerController.SKIN).
    /// </summary>
    private bool Owned(int skin)
    {
        return PlayerPrefs.GetInt(PlayerController.SKIN + "_" + skin, 0) == 1;
    }

    private void OnEnable()
    {
        ShowSkin();
    }

    /// <summary>
    /// Shows the first skin of skinList not owned yet; with all of them owned the heart offer shows
    /// instead.
    /// </summary>
    private void ShowSkin()
    {
        indexSkin = System.Array.FindIndex(skinList, skin => !Owned(skin));
        bool offer = indexSkin >= 0;
        playerFire.gameObject.SetActive(offer);
        heathButton.SetActive(!offer);
        if (offer)
        {
            playerFire.Skeleton.SetSkin(skinList[indexSkin].ToString());
            playerFire.Skeleton.SetSlotsToSetupPose();
        }
    }

    /// <summary>
    /// A rewarded ad gives the skin shown.
    /// </summary>
    public void GetSkinAds()
    {
        int skin = skinList[indexSkin];
        ManagerAds.Instance.GetReward(() =>
        {
            PlayerPrefs.SetInt(PlayerController.SKIN + "_" + skin, 1);
            ShowSkin();
        });
    }
}
