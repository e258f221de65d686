using UnityEngine;

/// <summary>
/// The cheat panel of a test build; a level hides it on waking.
/// </summary>
public class CheatCodeController : SingletonMonoBehaviour<CheatCodeController>
{
    public static void HideCheat()
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(false);
        }
    }
}
