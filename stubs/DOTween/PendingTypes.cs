// temporary: removed at merge
// Placeholders of the engine types that other stand-ins provide, with only what DOTween and
// SimpleScrollSnap read and write here.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
    }
}

namespace UnityEngine.UI
{
    public class ScrollRect : Behaviour
    {
        public RectTransform content { get; set; }

        public float horizontalNormalizedPosition { get; set; }
    }
}
