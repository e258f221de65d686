using System;
using UnityEngine;

/// <summary>
/// A notice that the player got a skill; its close button calls the action given with it.
/// </summary>
public class PanelNotification : MonoBehaviour
{
    public int skillId;
    public SkillPlayer skill;

    private Action onClose;

    public void ShowGetSkill(int id, SkillPlayer skillPlayer, Action closeAction)
    {
        skillId = id;
        skill = skillPlayer;
        onClose = closeAction;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        onClose?.Invoke();
    }
}
