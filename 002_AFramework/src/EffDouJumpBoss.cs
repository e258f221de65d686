using UnityEngine;


// Token: 0x02000108 RID: 264
public class EffDouJumpBoss : MonoBehaviour
{
	// Token: 0x040005C1 RID: 1473
	[SerializeField]
	private Rigidbody2D rb2;
}
