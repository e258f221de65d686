// Stand-in for TextMeshPro (TMPro): the base of the text components, keeping text and style.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;

        public float fontSize { get; set; } = 36f;

        public void SetText(string sourceText) => text = sourceText;
    }
}
