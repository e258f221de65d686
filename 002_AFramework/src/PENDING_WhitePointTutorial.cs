using UnityEngine;

/// <summary>
/// Placeholder for issue 4's class: only what the traps call.
/// </summary>
public class WhitePointTutorial : SingletonMonoBehaviour<WhitePointTutorial>
{
    public bool shown;

    public void OnTutorial()
    {
        shown = true;
    }
}
