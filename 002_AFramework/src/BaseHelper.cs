/// <summary>
/// Small helpers shared by the level's objects.
/// </summary>
public static class BaseHelper
{
    /// <summary>
    /// A random float from min to max.
    /// </summary>
    public static float RandomRange(float min, float max)
    {
        return UnityEngine.Random.Range(min, max);
    }
}
