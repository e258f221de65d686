using UnityEngine;

public class enemeMove : MonoBehaviour
{
	private void Start()
	{
		this.pos = this.pos1;
	}

	/// <summary>
	/// Walks at speed to pos1, then to pos2 and back, turning at each end.
	/// </summary>
	private void Update()
	{
		base.transform.position = Vector3.MoveTowards(base.transform.position, this.pos.position, this.speed * Time.deltaTime);
		if (base.transform.position == this.pos.position)
		{
			this.pos = (this.pos == this.pos1) ? this.pos2 : this.pos1;
			this.flip();
		}
	}

	private void flip()
	{
		this.faceRight = !this.faceRight;
		Vector3 localScale = base.transform.localScale;
		localScale.x *= -1f;
		base.transform.localScale = localScale;
	}

	public Transform pos1;

	public Transform pos2;

	private Transform pos;

	public float speed;

	private bool faceRight;
}
