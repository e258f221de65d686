using UnityEngine;
using UnityEngine.UI;

public class ButtonFollow : MonoBehaviour
{
    [SerializeField] ChannelID channelID;
    [SerializeField] ButtonID buttonID;

    Button button;

    private void OnEnable()
    {
        GetComponent<Button>().onClick.AddListener(() => MainGameMgr.Instance.GameScore.ButtonTracking(channelID, buttonID));
    }
}
