/*
 * Opens and closes a settings popup with a scale tween, ignoring toggles during the first 1.5
 * seconds of a level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingStartGame : MonoBehaviour
{
    public GameObject popSetting;

    public void btnXSetting()
    {
        // Hides the popup at once, without the shrink tween.
        this.popSetting.SetActive(false);
    }

    public void Setting()
    {
        if (Time.timeSinceLevelLoad < 1.5f)
        {
            return;
        }
        if (!this.popSetting.activeSelf)
        {
            this.popSetting.SetActive(true);
            this.popSetting.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f);
            return;
        }
        this.popSetting.transform.DOScale(new Vector3(0f, 0f, 0f), 0.5f).OnComplete(delegate ()
        {
            this.popSetting.SetActive(false);
        });
    }
}
