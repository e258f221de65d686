using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message popups over the home screen (a received reward, an error) and the daily popup.
/// A message popup shows its text and title; its close button hides it and calls the given action.
/// </summary>
public class PopupManager : SingletonMonoBehaviour<PopupManager>
{
    [SerializeField]
    private GameObject popupDaily;
    [SerializeField]
    private GameObject popupMessage;
    [SerializeField]
    private Text messageText;
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Button closeMessageButton;

    private Action onCloseMessage;

    public override void Awake()
    {
        base.Awake();
        closeMessageButton.onClick.AddListener(() =>
        {
            popupMessage.SetActive(false);
            onCloseMessage?.Invoke();
        });
    }

    public void showPopupReceiveText(string text, string title, Action onClose)
    {
        ShowMessage(text, title, onClose);
    }

    public void showPopupError(string text, string title, Action onClose)
    {
        ShowMessage(text, title, onClose);
    }

    private void ShowMessage(string text, string title, Action onClose)
    {
        messageText.text = text;
        titleText.text = title;
        onCloseMessage = onClose;
        popupMessage.SetActive(true);
    }

    public void hidePopupDaily()
    {
        popupDaily.SetActive(false);
    }
}
