using UnityEngine;

public class DestroyMe : MonoBehaviour
{
	public float aliveTime;

	private void Start()
	{
		Destroy(base.gameObject, this.aliveTime);
	}
}
