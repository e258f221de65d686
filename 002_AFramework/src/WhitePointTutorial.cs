using UnityEngine;

/// <summary>
/// Shows a tutorial prompt by its id, once per id; the ids shown are saved.
/// </summary>
public class WhitePointTutorial : SingletonMonoBehaviour<WhitePointTutorial>
{
    [SerializeField] private GameObject tutorialPanel;

    public string currentTutorial;

    /// <summary>
    /// The prompt with no id: nothing is saved, so it shows each time it is asked for.
    /// </summary>
    public void OnTutorial()
    {
        tutorialPanel.SetActive(true);
    }

    public void OnTutorial(string id)
    {
        if (PlayerPrefs.GetInt("Tutorial_" + id, 0) == 1)
        {
            return;
        }
        PlayerPrefs.SetInt("Tutorial_" + id, 1);
        currentTutorial = id;
        tutorialPanel.SetActive(true);
    }
}
