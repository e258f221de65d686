using UnityEngine;

/// <summary>
/// A part of boss 5's scrolling forest background: it moves left at speed units a second.
/// countStopDelay is what boss 5 sets with it (0 while the laser runs, 1 otherwise).
/// </summary>
public class ForestBG : MonoBehaviour
{
	public float speed = 1f;

	public int countStopDelay;

	private void Update()
	{
		base.transform.position += Vector3.left * (this.speed * Time.deltaTime);
	}
}
