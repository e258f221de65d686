using TMPro;
using UnityEngine;

// Token: 0x02000109 RID: 265
public class EffValueCoin : MonoBehaviour
{
	// Token: 0x040005C2 RID: 1474
	[SerializeField]
	private TextMeshPro text;
}
