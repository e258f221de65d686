using TMPro;
using UnityEngine;

public class DropdownHandlerSelectLevel : SingletonMonoBehaviour<DropdownHandlerSelectLevel>
{
	private TMP_Dropdown dropdown;
}
