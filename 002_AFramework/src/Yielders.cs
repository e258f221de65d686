using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One WaitForSeconds a duration, kept and handed out again so waits do not allocate.
/// </summary>
public static class Yielders
{
    private static readonly Dictionary<float, WaitForSeconds> waits = new Dictionary<float, WaitForSeconds>();

    public static WaitForSeconds Get(float seconds)
    {
        if (!waits.TryGetValue(seconds, out WaitForSeconds wait))
        {
            wait = new WaitForSeconds(seconds);
            waits[seconds] = wait;
        }
        return wait;
    }
}
