// Stand-in for Unity's UI (UnityEngine.UI; the host engine is not rebuilt): an image that keeps
// its sprite, colour, fill and material.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        private float fill = 1f;

        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;

        public Material material { get; set; }

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }

        // Unity gives every UI graphic a RectTransform.
        public RectTransform rectTransform => transform as RectTransform ?? gameObject.AddComponent<RectTransform>();

        // The stand-in's sprites carry no pixel size, so the size set before stays.
        public void SetNativeSize()
        {
        }
    }
}
