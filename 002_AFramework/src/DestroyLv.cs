using UnityEngine;

// Token: 0x02000101 RID: 257
public class DestroyLv : MonoBehaviour
{
	// Token: 0x040005B3 RID: 1459
	public int aliveTime;

	// Token: 0x040005B4 RID: 1460
	public GameObject Effect;

	// Token: 0x040005B5 RID: 1461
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
