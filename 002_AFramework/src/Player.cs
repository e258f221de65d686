using UnityEngine;

/// <summary>
/// The player's body as monsters' attacks meet it: each hit costs the player dameByMonster of
/// health.
/// </summary>
public class Player : MonoBehaviour
{
	[SerializeField]
	private int dameByMonster = 1;

	public void TakeDameByMonster()
	{
		PlayerController.instance.HitDame(this.dameByMonster, base.transform.position, true);
	}
}
