using UnityEngine;

public class PlatformMove : MonoBehaviour
{
	/// <summary>
	/// This is only called if at least one of the two objects has a Rigidbody2D.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collision)
	{
		// The player rides the platform; the scale it had is given back when it gets off.
		if (collision.gameObject.CompareTag("Player"))
		{
			this.scale = collision.transform.localScale;
			collision.transform.SetParent(base.transform);
		}
	}

	private void OnCollisionExit2D(Collision2D collision)
	{
		if (collision.gameObject.CompareTag("Player"))
		{
			collision.transform.SetParent(null);
			collision.transform.localScale = this.scale;
		}
	}

	private Vector3 scale;
}
