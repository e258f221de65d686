// Stand-in for Unity's UnityEvent (the host engine is not rebuilt).
namespace UnityEngine.Events
{
    public class UnityEvent
    {
    }
}
