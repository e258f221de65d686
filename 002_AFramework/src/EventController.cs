using System;
using Firebase.Analytics;

/// <summary>
/// Game-wide events: a sound effect by name, an analytics count, and the progress bars' refresh.
/// </summary>
public static class EventController
{
    public static Action ChageProssessBarFight;
    public static Action ChageProssessBarSkin;

    public static void OnSFX(string sfxName)
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySoundEffect(sfxName);
        }
    }

    public static void SetIntAnalytic(string eventName, int value, string source)
    {
        FirebaseAnalytics.LogEvent(eventName, new Parameter("value", value), new Parameter("source", source));
    }
}
