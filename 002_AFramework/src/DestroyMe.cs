using UnityEngine;

// Token: 0x02000102 RID: 258
public class DestroyMe : MonoBehaviour
{
	// Token: 0x040005B6 RID: 1462
	public float aliveTime;

	private void Start()
	{
		Destroy(base.gameObject, this.aliveTime);
	}
}
