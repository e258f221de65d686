// Stand-in for Unity's rendering API (UnityEngine.Rendering; the host engine is not rebuilt).
namespace UnityEngine.Rendering
{
    public enum CameraEvent
    {
        BeforeForwardOpaque
    }
}
