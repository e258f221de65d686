using UnityEngine;

public class PlatformMove : MonoBehaviour
{
	/// <summary>
	/// This is only called if at least one of the two objects has a Rigidbody2D.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collision)
	{
	}

	private void OnCollisionExit2D(Collision2D collision)
	{
	}

	private Vector3 scale;
}
