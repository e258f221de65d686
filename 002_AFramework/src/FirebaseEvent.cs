/// <summary>
/// Names of the events sent to analytics and attribution.
/// </summary>
public static class FirebaseEvent
{
    public const string HIT_COMPLETE = "hit_complete";
}
