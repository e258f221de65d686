/// <summary>
/// The fight's state: whether the 360 attack animation is on.
/// </summary>
public class FightController : SingletonMonoBehaviour<FightController>
{
    public bool isAnimation360AttackActive;

    public void IsAnimation360AttackActive(bool value)
    {
        isAnimation360AttackActive = value;
    }
}
