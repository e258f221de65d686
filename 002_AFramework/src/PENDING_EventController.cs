/// <summary>
/// Placeholder for issue 4's class: only what the traps call.
/// </summary>
public static class EventController
{
    public static void OnSFX(string sfxName)
    {
        if (SoundManager.ShareInstance != null)
        {
            SoundManager.ShareInstance.PlaySFXe(sfxName);
        }
    }
}
