/// <summary>
/// The missions whose progress a level adds to.
/// </summary>
public enum Mission
{
    Mission_1,
    Mission_2,
    Mission_3,
    Mission_4,
    Mission_5,
    Mission_6,
    Mission_7,
    Mission_8,
    Mission_9
}
