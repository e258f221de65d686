using UnityEngine;

/// <summary>
/// The screen as the UI sees it: UiScale is 1 on the 9:16 design screen and smaller on a wider one.
/// </summary>
public static class Device
{
    public static float UiScale => Mathf.Min(1f, 9f / 16f / ((float)Screen.width / Screen.height));
}
