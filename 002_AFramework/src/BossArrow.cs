using System;
using UnityEngine;

// Token: 0x020000B8 RID: 184
public class BossArrow : MonoBehaviour
{
	// Token: 0x06000439 RID: 1081 RVA: 0x0000F922 File Offset: 0x0000DB22
	private void OnEnable()
	{
		// Stores the spawn position on each enable. OnDisable moves the arrow back there, so a
		// re-enabled arrow restarts from the same spot.
		this.startPos = base.transform.position;
		// Fired along the arrow's right at each enable.
		this.rb2.velocity = Vector2.zero;
		this.rb2.AddForce(base.transform.right * this.shootForce, ForceMode2D.Impulse);
	}

	// Token: 0x0600043A RID: 1082 RVA: 0x0000F935 File Offset: 0x0000DB35
	private void OnDisable()
	{
		base.transform.position = this.startPos;
		this.rb2.velocity = Vector2.zero;
	}

	// Token: 0x0600043B RID: 1083 RVA: 0x0000F935 File Offset: 0x0000DB35
	private void OnValidate()
	{
		// Runs in the editor when inspector values change; in play it snaps the arrow to the start
		// stored by the last enable.
		if (Application.isPlaying)
		{
			base.transform.position = this.startPos;
		}
	}

	// Token: 0x0600043C RID: 1084 RVA: 0x0003A69C File Offset: 0x0003889C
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

	// Token: 0x040003B3 RID: 947
	[SerializeField]
	private Rigidbody2D rb2;

	// Token: 0x040003B4 RID: 948
	[SerializeField]
	private float shootForce;

	// Token: 0x040003B5 RID: 949
	private Vector3 startPos;
}
