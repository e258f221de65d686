// Stand-in for Unity's UI (UnityEngine.UI; the host engine is not rebuilt): a button; the host
// clicks it with onClick.Invoke().
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        private UnityEvent clicked = new UnityEvent();

        public UnityEvent onClick => clicked;
    }
}
