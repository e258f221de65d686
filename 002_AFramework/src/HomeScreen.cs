using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The home screen; reward items fly over it, and it shows how many skip items the player holds.
/// </summary>
public class HomeScreen : SingletonMonoBehaviour<HomeScreen>
{
    [SerializeField]
    private Text textSkip;

    public void setTextSkip()
    {
        textSkip.text = Config.countItemSkip.ToString();
    }
}
