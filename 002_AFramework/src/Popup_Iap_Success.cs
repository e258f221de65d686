using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup that tells the player what a purchase gave.
/// </summary>
public class Popup_Iap_Success : SingletonMonoBehaviour<Popup_Iap_Success>
{
    [SerializeField]
    private GameObject panel;

    [SerializeField]
    private Text messageText;

    public static void Show(string message)
    {
        Instance.messageText.text = message;
        Instance.panel.SetActive(true);
    }
}
