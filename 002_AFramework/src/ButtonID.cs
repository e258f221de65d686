/// <summary>
/// Which button a tracked click came from; each button names its value in the inspector.
/// </summary>
public enum ButtonID
{
}
