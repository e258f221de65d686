using UnityEngine;

/// <summary>
/// The level's main popup holder: the level-complete step shows the victory popup.
/// </summary>
public class MainUI : MonoBehaviour
{
    [SerializeField] private VictoryPopup victoryPopup;

    public void ShowLevelComplete()
    {
        victoryPopup.gameObject.SetActive(true);
    }
}
