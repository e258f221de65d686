/*
 * On Awake, wires the click of the Button on this GameObject to report the inspector-set channel
 * and button ids.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonFollow : MonoBehaviour
{
    [SerializeField] ChannelID channelID;
    [SerializeField] ButtonID buttonID;

    Button button;

    private void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(() => AnalyticsService.ButtonClick(channelID, buttonID));
    }
}
