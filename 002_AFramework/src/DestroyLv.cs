using UnityEngine;

public class DestroyLv : MonoBehaviour
{
	public int aliveTime;

	public GameObject Effect;

	private float timeDie;

	/// <summary>
	/// After aliveTime seconds the object leaves its Effect where it was and is destroyed.
	/// </summary>
	private void Update()
	{
		this.timeDie += Time.deltaTime;
		if (this.timeDie >= this.aliveTime)
		{
			this.timeDie = 0f;
			Instantiate(this.Effect, base.transform.position, Quaternion.identity);
			Destroy(base.gameObject);
		}
	}
}
