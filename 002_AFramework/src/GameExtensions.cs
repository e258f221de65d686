using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Helpers the shop reads through "using static": the current theme's skins and small UI effects.
/// </summary>
public static class GameExtensions
{
    /// <summary>
    /// The skins of the current theme, the asset "MainThemesData" of the Resources folder.
    /// </summary>
    public static MainThemesData GetSkin()
    {
        return Resources.Load<MainThemesData>("MainThemesData");
    }

    /// <summary>
    /// A short bubble: the button swells and settles back to its scale.
    /// </summary>
    public static IEnumerator AniBubble(this RectTransform rect)
    {
        Vector3 scale = rect.localScale;
        Tween swell = rect.DOScale(scale * 1.1f, 0.1f);
        yield return new WaitUntil(() => swell.IsComplete());
        rect.DOScale(scale, 0.1f);
    }

    /// <summary>
    /// Calls onDone after delay seconds, while the object still exists.
    /// </summary>
    public static void ActiveGameObjectDelay(this GameObject go, float delay, Action onDone)
    {
        DOVirtual.DelayedCall(delay, () =>
        {
            if (go != null)
            {
                onDone?.Invoke();
            }
        });
    }

    /// <summary>
    /// The digits of the text read as a number: "Lv.12" gives 12, a text without digits 0.
    /// </summary>
    public static int AsPositiveInt(this string text)
    {
        int value = 0;
        foreach (char c in text)
        {
            if (char.IsDigit(c))
            {
                value = value * 10 + (c - '0');
            }
        }
        return value;
    }
}
