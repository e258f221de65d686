/// <summary>
/// The main character's kinds of attack, as a hit tells a boss how it was struck.
/// </summary>
public class MainCharacter
{
    public enum AttackType
    {
        ATTACK,
        UPATTACK,
        DOWNATTACK,
        CHARGE,
        DASH
    }
}
