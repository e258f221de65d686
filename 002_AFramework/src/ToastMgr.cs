/*
 * Shows a message on a panel, hides it after two seconds of unscaled time, then runs the optional
 * callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ToastMgr : SingletonMonoBehaviour<ToastMgr>
{
    [SerializeField] private Text toastText;

    [SerializeField] private GameObject panel;

    public void Show(string mess, Action callBack = null)
    {
        toastText.text = mess;
        panel.SetActive(true);
        // A new toast restarts the timer, and the callback of the toast it replaces never runs.
        StopAllCoroutines();
        StartCoroutine(Hide(callBack));
    }

    private IEnumerator Hide(Action callBack)
    {
        yield return new WaitForSecondsRealtime(2f);
        panel.SetActive(false);
        callBack?.Invoke();
    }
}
