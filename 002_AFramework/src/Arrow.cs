using System;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class Arrow : MonoBehaviour
{
	public float speed;

	[Range(0f, 15f)]
	public float rotationSpeed;

	public Arrow.Direction direction;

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

	public enum Direction
	{
		Left,
		Right,
		Up,
		Down
	}
}
