/// <summary>
/// Content ratings.
/// </summary>
public enum MaxAdContentRating
{
    /// <summary>
    /// None is zero, so an unset rating field means None.
    /// </summary>
    None,
    G,
    PG,
    T,
    MA
}
