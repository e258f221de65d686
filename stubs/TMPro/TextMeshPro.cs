// Stand-in for TextMeshPro (TMPro): the text component placed in the world.
namespace TMPro
{
    public class TextMeshPro : TMP_Text
    {
    }
}
