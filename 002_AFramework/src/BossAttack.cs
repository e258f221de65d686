using UnityEngine;

/// <summary>
/// A boss attack's hitbox; CloseHitBoss turns it off once the strike is past.
/// </summary>
public class BossAttack : MonoBehaviour
{
	public void CloseHitBoss()
	{
		base.GetComponent<Collider2D>().enabled = false;
	}
}
