// Stand-in for Unity's UnityAction (the host engine is not rebuilt): a call with no arguments.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
