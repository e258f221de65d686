using UnityEngine;

/// <summary>
/// The panel offering a skill when a chest opens.
/// </summary>
public class ShowSkillPanel : SingletonMonoBehaviour<ShowSkillPanel>
{
    [SerializeField] private GameObject panel;

    public void LoadSkillAvaiableWhenOpenChest()
    {
        panel.SetActive(true);
    }
}
