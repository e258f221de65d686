/// <summary>
/// The state the flying coins credit with.
/// </summary>
public static class FlyingCoinState
{
    public static bool isSaleOff;
}
