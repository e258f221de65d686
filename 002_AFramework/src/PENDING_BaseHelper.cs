using UnityEngine;

/// <summary>
/// Placeholder for issue 4's class: only what the traps call.
/// </summary>
public static class BaseHelper
{
    public static float RandomRange(float min, float max)
    {
        return Random.Range(min, max);
    }
}
