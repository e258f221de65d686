// Stand-in for Unity's UI (UnityEngine.UI; the host engine is not rebuilt): an image.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }
}
