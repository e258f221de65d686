using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CoinRequestUI : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI coinText;

    [SerializeField]
    [Header("Animator")]
    private Animator animator;

    /// <summary>
    /// This only starts the close animation. The panel stays active until ClosePanel runs.
    /// </summary>
    public void ClosePanelAnim()
    {
        animator.SetTrigger("Close");
    }

    private void OnEnable()
    {
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void GetCoinsAdsHome()
    {
    }

    public void GetCoinAdsStickClash()
    {
    }
}
