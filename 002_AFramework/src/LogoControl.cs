using UnityEngine;

/// <summary>
/// The waiting logo over the screen while the store works: ShowIn(time) shows it for time seconds,
/// or, for a negative time, until Hide.
/// </summary>
public class LogoControl : Singleton<LogoControl>
{
    [SerializeField]
    private GameObject logo;

    public void ShowIn(float time)
    {
        logo.SetActive(true);
        if (time >= 0f)
        {
            Invoke(nameof(Hide), time);
        }
    }

    public void Hide()
    {
        logo.SetActive(false);
    }
}
