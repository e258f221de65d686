using System;
using UnityEngine;

public class BananaAttack2_Boss8 : MonoBehaviour
{
	private void OnEnable()
	{
		// A pooled banana flies again and can hurt until it lands.
		this.hasTargetGround = false;
		this.myBody.isKinematic = false;
	}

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

	private void ShowEffBanana()
	{
		// The banana bursts on the player and is gone.
		base.gameObject.SetActive(false);
	}

	[SerializeField]
	private Rigidbody2D myBody;

	[SerializeField]
	private LayerMask m_WhatIsTarget;

	public float torqueValue;

	private bool hasTargetGround;

	private Vector2 forceAdd;
}
