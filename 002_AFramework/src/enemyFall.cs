using UnityEngine;

public class enemyFall : MonoBehaviour
{
	/// <summary>
	/// The enemy falling into this trigger is removed a moment later.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject == this.enemy)
		{
			base.Invoke("DesTroyEnemy", 0.5f);
		}
	}

	private void DesTroyEnemy()
	{
		UnityEngine.Object.Destroy(this.enemy);
	}

	public GameObject enemy;
}
