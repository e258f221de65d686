using System;

/// <summary>
/// Placeholder until the issue "Level session" lands UIController: only what the home screen calls.
/// </summary>
public class UIController : SingletonMonoBehaviour<UIController>
{
    public static UIController ShareInstance => Instance;

    public void OpenFader(Action onClosed)
    {
        TransitionFX.Instance.StartFade();
        onClosed();
    }
}
