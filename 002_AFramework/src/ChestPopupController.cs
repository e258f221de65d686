/// <summary>
/// The chest popup of the level, hidden while the Ice player revives.
/// </summary>
public class ChestPopupController : SingletonMonoBehaviour<ChestPopupController>
{
}
