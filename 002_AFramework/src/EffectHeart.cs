using UnityEngine;

// Token: 0x0200010A RID: 266
public class EffectHeart : MonoBehaviour
{
	// Token: 0x040005C3 RID: 1475
	private int round;
}
