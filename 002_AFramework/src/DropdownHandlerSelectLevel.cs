using TMPro;
using UnityEngine;

// Token: 0x02000106 RID: 262
public class DropdownHandlerSelectLevel : SingletonMonoBehaviour<DropdownHandlerSelectLevel>
{
	// Token: 0x040005C0 RID: 1472
	private TMP_Dropdown dropdown;
}
