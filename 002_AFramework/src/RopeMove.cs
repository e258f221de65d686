using UnityEngine;

public class RopeMove : MonoBehaviour
{
	private void Start()
	{
		this.spriteRenderer = base.GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// While move is set the rope goes to pos2 and the light is on; otherwise it goes back to pos1
	/// with the light off.
	/// </summary>
	private void Update()
	{
		Transform target = this.move ? this.pos2 : this.pos1;
		this.Rope.transform.position = Vector3.MoveTowards(this.Rope.transform.position, target.position, 3f * Time.deltaTime);
		if (this.spriteRenderer)
		{
			this.spriteRenderer.sprite = this.move ? this.lightActive : this.lighDeactive;
		}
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
	/// The light's renderer on this object, found in Start.
	/// </summary>
	private SpriteRenderer spriteRenderer;
}
