// Stand-in for TextMeshPro (TMPro): the text component of a UI canvas.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
