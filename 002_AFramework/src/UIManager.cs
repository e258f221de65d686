using UnityEngine;

/// <summary>
/// Holds the game's popups (found among its children) and pauses the game while a chest popup
/// is open.
/// </summary>
public class UIManager : SingletonMonoBehaviour<UIManager>
{
    public bool uiChest;

    public static UIManager _instance => Instance;

    public static UIManager Ins => Instance;

    public T GetPopup<T>() where T : Component
    {
        return GetComponentInChildren<T>(true);
    }

    public void LosePopup()
    {
        GetPopup<DeadPopup>()?.gameObject.SetActive(true);
    }

    public void PauseGame()
    {
        Time.timeScale = 0f;
    }

    public void UnPauseGame()
    {
        Time.timeScale = 1f;
    }
}
