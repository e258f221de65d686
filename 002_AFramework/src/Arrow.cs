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
	private Rigidbody2D rb2;

	private void Start()
	{
		this.rb2 = base.GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// The arrow flies its direction at speed and turns rotationSpeed degrees each physics step.
	/// </summary>
	private void FixedUpdate()
	{
		Vector2 way = this.direction == Arrow.Direction.Left ? Vector2.left : this.direction == Arrow.Direction.Right ? Vector2.right : this.direction == Arrow.Direction.Up ? Vector2.up : Vector2.down;
		if (this.rb2 != null)
		{
			this.rb2.velocity = way * this.speed;
		}
		else
		{
			base.transform.Translate(way * this.speed * Time.deltaTime, Space.World);
		}
		base.transform.Rotate(0f, 0f, this.rotationSpeed);
	}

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
