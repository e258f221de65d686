using UnityEngine;

/// <summary>
/// The player's resources: Coin holds the saved coin total and the coins collected in the level
/// being played.
/// </summary>
public class ResourceController : SingletonMonoBehaviour<ResourceController>
{
    public static readonly CoinResource Coin = new CoinResource();

    public class CoinResource
    {
        private int coinCollect;

        public int GetCoin()
        {
            return PlayerPrefs.GetInt("Coin", 0);
        }

        /// <summary>
        /// Adds coins to the saved total, rounded to whole coins.
        /// </summary>
        public void CollectCoin(float value)
        {
            PlayerPrefs.SetInt("Coin", GetCoin() + Mathf.RoundToInt(value));
        }

        public int GetCoinCollect()
        {
            return coinCollect;
        }

        public void SetCoinCollect(int value)
        {
            coinCollect = value;
        }
    }
}
