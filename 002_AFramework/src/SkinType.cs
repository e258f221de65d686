/// <summary>
/// Enumeration of skin actions: try, get, use, buy, or progress toward getting.
/// </summary>
public enum SkinType
{
    Try,
    Get,
    Use,
    Buy,
    GetProgress
}
