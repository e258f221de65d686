// Stand-in for TextMeshPro (TMPro): a dropdown, which the project only holds.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Dropdown : Selectable
    {
    }
}
