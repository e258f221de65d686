// Stand-in for Unity's UI (UnityEngine.UI; the host engine is not rebuilt): a scroll view that
// keeps its content, velocity and horizontal position (0 left, 1 right); nothing scrolls by itself.
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content { get; set; }

        public Vector2 velocity { get; set; }

        public float horizontalNormalizedPosition { get; set; }
    }
}
