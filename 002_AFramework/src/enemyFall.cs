using UnityEngine;

public class enemyFall : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D other)
	{
	}

	private void DesTroyEnemy()
	{
	}

	public GameObject enemy;
}
