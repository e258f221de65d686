// Stand-in for Unity's UI (UnityEngine.UI; the host engine is not rebuilt): a vertical layout,
// which lays nothing out here.
namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : MonoBehaviour
    {
    }
}
