using UnityEngine;

/// <summary>
/// The win coins: the panel showing them, and the level's coins paid out times xCoin.
/// </summary>
public class WinCoinManager : SingletonMonoBehaviour<WinCoinManager>
{
    [SerializeField] private GameObject winCoinPanel;
    [SerializeField] private int xCoin = 1;

    public void ShowWinCoin()
    {
        winCoinPanel.SetActive(true);
    }

    public void WinXCoin()
    {
        SaveData.Instance.AddedCoin(GameManager.instance.coinCollectOfLevel * xCoin, false);
    }
}
