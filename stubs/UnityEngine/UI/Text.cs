// Stand-in for Unity's UI (UnityEngine.UI; the host engine is not rebuilt): a label that keeps
// its text.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }
}
