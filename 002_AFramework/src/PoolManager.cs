using UnityEngine;

/// <summary>
/// The performs (attack effects) the bosses spawn: GetPerform makes one of the type, inactive; its
/// caller places, shows and destroys it.
/// </summary>
public class PoolManager : MonoBehaviour
{
	public enum TypeOfPerform
	{
		bossAttack1,
		bossAttack2,
		Boss4Attack3
	}

	// One prefab per TypeOfPerform, in its order.
	[SerializeField]
	private GameObject[] performs;

	public GameObject GetPerform(PoolManager.TypeOfPerform type)
	{
		GameObject perform = Object.Instantiate<GameObject>(this.performs[(int)type]);
		perform.SetActive(false);
		return perform;
	}
}
