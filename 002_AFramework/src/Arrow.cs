using System;
using UnityEngine;

// Token: 0x0200010B RID: 267
[RequireComponent(typeof(SpriteRenderer))]
public class Arrow : MonoBehaviour
{
	// Token: 0x040005C4 RID: 1476
	public float speed;

	// Token: 0x040005C5 RID: 1477
	[Range(0f, 15f)]
	public float rotationSpeed;

	// Token: 0x040005C6 RID: 1478
	public Arrow.Direction direction;

	// Token: 0x040005C7 RID: 1479
	private Rigidbody2D R2;

	// Token: 0x0200010C RID: 268
	public enum Direction
	{
		// Token: 0x040005C9 RID: 1481
		Left,
		// Token: 0x040005CA RID: 1482
		Right,
		// Token: 0x040005CB RID: 1483
		Up,
		// Token: 0x040005CC RID: 1484
		Down
	}
}
