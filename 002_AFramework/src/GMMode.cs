/// <summary>
/// Play mode of the scene: GM lifts the coin fly target higher above the player.
/// </summary>
public enum GMMode
{
    Normal,
    GM
}
