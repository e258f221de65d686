using UnityEngine;

/// <summary>
/// Singleton that stores level state data like coins collected,
/// current checkpoint, and player position reference.
/// </summary>
public class LevelManager : SingletonMonoBehaviour<LevelManager>
{
    // Current active checkpoint in the level
    public CheckPoint checkPoint;

    // Reference to the player object
    public GameObject player;

    // Whether player has touched a checkpoint in this level
    public bool isChecked;

    // Number of coins that must be collected in this level
    [Header("Total Coin Count In Level (Auto)")]
    public int totalAmountCoinInLevel;

    // Number of coins the player has currently collected
    public int currentAmountCoinCollectInLevel;

    /// <summary>
    /// Start assigns CheckPoint1 even if SetCheckPoint ran earlier. After this, each checkpoint the
    /// player touches replaces it.
    /// </summary>
    void Start()
    {
        // count total coins in the level
        FindTotalCoinItemInLevel();
        // get checkpoint
        checkPoint = GameObject.Find("CheckPoint1").GetComponent<CheckPoint>();
        EventBus.Subscribe<CheckPoint>(GameManager.checkPointEvent, SetCheckPoint);
    }

    private void OnDestroy()
    {
        EventBus.Unsubscribe<CheckPoint>(GameManager.checkPointEvent, SetCheckPoint);
    }

    /// <summary>
    /// Counts all CoinItem objects in the level on start.
    /// </summary>
    private void FindTotalCoinItemInLevel()
    {
        // Search for all coin objects
        var listItem = GameObject.FindObjectsOfType(typeof(CoinItem)) as CoinItem[];

        // FindObjectsOfType returns only active objects. Coins that are inactive at Start or
        // spawned later are not counted.
        totalAmountCoinInLevel = listItem.Length;    // Set total coins
    }

    /// <summary>
    /// Increments coin collection count by 1.
    /// </summary>
    public void CollectCoin()
    {
        currentAmountCoinCollectInLevel++;
    }

    /// <summary>
    /// Returns position of the active checkpoint.
    /// </summary>
    /// <returns>Checkpoint position</returns>
    public Vector3 GetCheckPointPos()
    {
        return checkPoint.GetCkeckPoint();
    }

    /// <summary>
    /// Makes the checkpoint the player touched the current one.
    /// </summary>
    /// <param name="point">New checkpoint to set</param>
    public void SetCheckPoint(CheckPoint point)
    {
        checkPoint = point;
        isChecked = true;
    }
}
