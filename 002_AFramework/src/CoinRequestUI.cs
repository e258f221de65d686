/*
 * Offers a coin amount from the remote settings in exchange for a rewarded ad, and credits it
 * either to the home save data or to the stick-clash data.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CoinRequestUI : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI coinText;

    /// <summary>
    /// The remote settings; RequestCoinCount is the coins one ad gives.
    /// </summary>
    [SerializeField] private GameRemote gameRemote;

    [SerializeField]
    [Header("Animator")]
    private Animator animator;

    public void ClosePanelAnim()
    {
        animator.SetTrigger("Close");
    }

    private void OnEnable()
    {
        // The label shows the same int-cast amount that both reward methods credit.
        coinText.text = "+" + (int)gameRemote.RequestCoinCount;
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void GetCoinsAdsHome()
    {
        // Coins are credited and the close animation started only inside the reward callback.
        ManagerAds.Instance.GetReward(() =>
        {
            SaveData.Instance.AddedCoin((int)gameRemote.RequestCoinCount, false, transform.position);
            ClosePanelAnim();
        });
    }

    public void GetCoinAdsStickClash()
    {
        ManagerAds.Instance.GetReward(() =>
        {
            DataStickClashController.Instance().GainCoin((int)gameRemote.RequestCoinCount);
            ClosePanelAnim();
        });
    }
}
