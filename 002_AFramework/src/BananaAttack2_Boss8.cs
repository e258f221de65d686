using System;
using UnityEngine;

// Token: 0x020000B7 RID: 183
public class BananaAttack2_Boss8 : MonoBehaviour
{
	// Token: 0x06000434 RID: 1076 RVA: 0x00003503 File Offset: 0x00001703
	private void OnEnable()
	{
		// A pooled banana flies again and can hurt until it lands.
		this.hasTargetGround = false;
		this.myBody.isKinematic = false;
	}

	// Token: 0x06000435 RID: 1077 RVA: 0x0003A53C File Offset: 0x0003873C
	private void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Platform"))
		{
			// Touching a Platform takes the banana off physics and marks it grounded. From then on
			// it never hurts the player.
			this.myBody.isKinematic = true;
			this.hasTargetGround = true;
			SkeletonAnimationHandleExample spineHandler = base.gameObject.GetComponent<SkeletonAnimationHandleExample>();
			if (spineHandler != null)
			{
				spineHandler.PlayAnimationForState("Idle", 0);
			}
		}
		else if (!this.hasTargetGround && (this.m_WhatIsTarget.value & 1 << coll.gameObject.layer) > 0)
		{
			// Runs only before landing and only for layers in m_WhatIsTarget. Any collider on
			// those layers is expected to have a Player component.
			coll.GetComponent<Player>().TakeDameByMonster();
			this.ShowEffBanana();
		}
	}

	// Token: 0x06000436 RID: 1078 RVA: 0x0003A5F4 File Offset: 0x000387F4
	public void AddForce(Vector2 direction, float force)
	{
		// The throw goes along direction, each axis scaled by its own draw between 1 and force.
		// Direction (-1,1) with force 8 gives x between -8 and -1 and y between 1 and 8.
		this.forceAdd.x = direction.x * UnityEngine.Random.Range(1f, force);
		this.forceAdd.y = direction.y * UnityEngine.Random.Range(1f, force);
		this.myBody.AddForce(this.forceAdd, ForceMode2D.Impulse);
		// Spin is the same fixed torqueValue impulse on every call.
		this.myBody.AddTorque(this.torqueValue, ForceMode2D.Impulse);
	}

	// Token: 0x06000437 RID: 1079 RVA: 0x0000F910 File Offset: 0x0000DB10
	private void ShowEffBanana()
	{
		// The banana bursts on the player and is gone.
		base.gameObject.SetActive(false);
	}

	// Token: 0x040003AE RID: 942
	[SerializeField]
	private Rigidbody2D myBody;

	// Token: 0x040003AF RID: 943
	[SerializeField]
	private LayerMask m_WhatIsTarget;

	// Token: 0x040003B0 RID: 944
	public float torqueValue;

	// Token: 0x040003B1 RID: 945
	private bool hasTargetGround;

	// Token: 0x040003B2 RID: 946
	private Vector2 forceAdd;
}
