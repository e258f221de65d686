using System;
using UnityEngine;

public class BossArrow : MonoBehaviour
{
	private void OnEnable()
	{
		// Stores the spawn position on each enable. OnDisable moves the arrow back there, so a
		// re-enabled arrow restarts from the same spot.
		this.startPos = base.transform.position;
		// Fired along the arrow's right at each enable.
		this.rb2.velocity = Vector2.zero;
		this.rb2.AddForce(base.transform.right * this.shootForce, ForceMode2D.Impulse);
	}

	private void OnDisable()
	{
		base.transform.position = this.startPos;
		this.rb2.velocity = Vector2.zero;
	}

	private void OnValidate()
	{
		// Runs in the editor when inspector values change; in play it snaps the arrow to the start
		// stored by the last enable.
		if (Application.isPlaying)
		{
			base.transform.position = this.startPos;
		}
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.CompareTag("Player"))
		{
			Player player = collision.gameObject.GetComponent<Player>();
			// The hit effect and damage need both the Player tag and a Player component.
			if (player != null)
			{
				UnityEngine.Object.Instantiate<GameObject>(Resources.Load("HitEffect/PlayerHit2", typeof(GameObject)) as GameObject, collision.transform.position, Quaternion.identity);
				player.TakeDameByMonster();
			}
		}
	}

	[SerializeField]
	private Rigidbody2D rb2;

	[SerializeField]
	private float shootForce;

	private Vector3 startPos;
}
