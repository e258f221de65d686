/// <summary>
/// Game-wide values set while playing: the stamina a claim adds and the counts of the skip items
/// and of the limited item pack.
/// </summary>
public static class Config
{
    public static int addStamina;

    public static int countItemSkip;

    public static int countPackItem1;
}
