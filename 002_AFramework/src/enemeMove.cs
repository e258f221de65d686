using UnityEngine;

public class enemeMove : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void flip()
	{
	}

	public Transform pos1;

	public Transform pos2;

	private Transform pos;

	public float speed;

	private bool faceRight;
}
