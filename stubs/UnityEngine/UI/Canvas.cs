// Stand-in for Unity's Canvas (namespace UnityEngine, as in Unity; the host engine is not
// rebuilt): the root of a UI, which draws nothing here.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}
