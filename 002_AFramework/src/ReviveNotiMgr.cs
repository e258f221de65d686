/*
 * Shows the revive notice. One of the two pets is shown, chosen by isRed, and the panel opens. The
 * text then grows from zero to full size with a bounce over 0.5 s.
 */
using UnityEngine;
using DG.Tweening;

public class ReviveNotiMgr : SingletonMonoBehaviour<ReviveNotiMgr>
{
    [SerializeField] private GameObject petRed;
    [SerializeField] private GameObject petBlue;
    [SerializeField] private GameObject revivePanel;
    [SerializeField] private GameObject textRevive;


    public void ShowReviveNoti(bool isRed)
    {
        petRed.SetActive(isRed);
        petBlue.SetActive(!isRed);

        revivePanel.SetActive(true);

        textRevive.transform.localScale = Vector3.zero;
        textRevive.SetActive(true);

        textRevive.transform.DOScale(1f, 0.5f).SetEase(Ease.OutBounce);
    }
}
