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
	private void OnTriggerEnter2D(Collider2D coll)
	{
	}
}
