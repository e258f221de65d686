// Stand-in for Unity's UI (UnityEngine.UI; the host engine is not rebuilt): a control that can
// be made non-interactable.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }
}
