// Stand-in for Unity's BaseEventData (UnityEngine.EventSystems; the host engine is not
// rebuilt): the data of a UI event, which the project only holds.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}
