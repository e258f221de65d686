using UnityEngine;

// Placeholder for the class of issue 4 (Level session); dropped at merge.
public class PlayerController : SingletonMonoBehaviour<PlayerController>
{
	public int hp = 300;

	public void HitDame(int dame, Vector3 fromPos, bool knockBack)
	{
		this.hp -= dame;
	}
}
