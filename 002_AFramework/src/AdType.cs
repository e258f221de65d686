/// <summary>
/// Where a banner shows.
/// </summary>
public enum AdType
{
    Top,
    Bottom
}
