/// <summary>
/// Sound clips of the bosses, played by their name.
/// </summary>
public enum SOUNDCLIP
{
    WARNING_LASER_HORIZION_WARNING,
    BOSS_9_LINE_WARNING
}
