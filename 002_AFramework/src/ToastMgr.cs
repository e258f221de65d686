using System;
using UnityEngine;
using UnityEngine.UI;

public class ToastMgr : SingletonMonoBehaviour<ToastMgr>
{
    [SerializeField] private Text toastText;

    [SerializeField] private GameObject panel;

    public void Show(string mess, Action callBack = null)
    {
    }
}
