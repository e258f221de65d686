using UnityEngine;
using DG.Tweening;
public class WindEff : MonoBehaviour
{
	[SerializeField] private Rigidbody2D myBody;
	[SerializeField] private LayerMask m_WhatIsTarget;
	public bool checkAttack = false;
	/// <summary>
	/// Impulse mode applies direction times force at once, not per physics step.
	/// </summary>
	public void AddForce(Vector2 direction, float force) => this.myBody.AddForce(direction * force, ForceMode2D.Impulse);
	/// <summary>
	/// The gust pushes the first target it catches on a layer of m_WhatIsTarget, with its own
	/// velocity.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D coll)
	{
		if (this.checkAttack || (this.m_WhatIsTarget.value & (1 << coll.gameObject.layer)) == 0)
		{
			return;
		}
		this.checkAttack = true;
		Rigidbody2D target = coll.GetComponent<Rigidbody2D>();
		if (target != null)
		{
			target.AddForce(this.myBody.velocity * this.myBody.mass, ForceMode2D.Impulse);
		}
	}
}
