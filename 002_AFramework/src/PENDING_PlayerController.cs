using UnityEngine;

// Placeholder for the class of issue 4 (Level session); dropped at merge.
public class PlayerController : SingletonMonoBehaviour<PlayerController>
{
	public int hp = 300;

	public TypeState state;

	public void HitDame(int dame, Vector3 fromPos, bool knockBack)
	{
		this.hp -= dame;
	}

	public UnitAnimation GetUnitAnimation()
	{
		return base.GetComponent<UnitAnimation>();
	}

	public void SetTakeDame(int dame, Vector2 knockBack, Transform attacker, string effect)
	{
		this.HitDame(dame, base.transform.position, knockBack != Vector2.zero);
	}
}
