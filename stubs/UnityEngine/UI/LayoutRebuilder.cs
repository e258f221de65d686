// Stand-in for Unity's UI (UnityEngine.UI; the host engine is not rebuilt): there is no layout
// to rebuild here.
namespace UnityEngine.UI
{
    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
