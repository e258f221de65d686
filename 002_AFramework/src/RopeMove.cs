using UnityEngine;

public class RopeMove : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	[SerializeField]
	private GameObject Rope;

	[SerializeField]
	private Transform pos1;

	[SerializeField]
	private Transform pos2;

	public bool move;

	[SerializeField]
	private Sprite lightActive;

	[SerializeField]
	private Sprite lighDeactive;

	/// <summary>
	/// This field is not serialized, so it stays null until code assigns it.
	/// </summary>
	private SpriteRenderer spriteRenderer;
}
