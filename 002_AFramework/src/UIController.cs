using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level's panels (win, spawn egg, fader) and its coin counters, read as instance, Instance
/// and ShareInstance.
/// </summary>
public class UIController : SingletonMonoBehaviour<UIController>
{
    /// <summary>Coins won in this level by chests and treasures.</summary>
    public int coinInGame;

    /// <summary>Coins picked up in this level.</summary>
    public int TotalMoneyCollect;

    public GameObject eggObject;
    public GameObject artObject;
    public SkillPlayer skillPlayer;

    [SerializeField] private GameObject winPanel;
    [SerializeField] private GameObject spawnEggPanel;
    [SerializeField] private GameObject fader;
    [SerializeField] private float fadeTime = 0.5f;

    public static UIController ShareInstance => Instance;

    /// <summary>
    /// The level is completed: it counts toward its achievements and the win panel shows.
    /// </summary>
    public void ShowWinPanel()
    {
        AchievementInfo.Count(TypeAchievement.CompleteTheLevel);
        winPanel.SetActive(true);
    }

    public void HideWinPanel()
    {
        winPanel.SetActive(false);
    }

    public void ShowSpawnEggPanel()
    {
        spawnEggPanel.SetActive(true);
    }

    public void HomeButton()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneName.MAIN_MENU);
    }

    /// <summary>
    /// The player died: the session fails and the revive offer shows.
    /// </summary>
    public void CharacterDie()
    {
        GameManager.instance.gameState = GameState.Fail;
        GamePlayCanvasController.instance.ShowRevivePanel();
    }

    /// <summary>
    /// Closes the fader over the screen, then calls onClosed.
    /// </summary>
    public void OpenFader(Action onClosed)
    {
        fader.SetActive(true);
        StartCoroutine(WaitFader(onClosed));
    }

    private IEnumerator WaitFader(Action onClosed)
    {
        yield return new WaitForSecondsRealtime(fadeTime);
        onClosed?.Invoke();
    }
}
