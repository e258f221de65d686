using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pool of boss 3's bullet bursts: GetBulletPool_1 gives an inactive burst, made from the
/// prefab when every burst is in use.
/// </summary>
public class BulletPool : MonoBehaviour
{
	public static BulletPool Instacne;

	[SerializeField]
	private GameObject bulletPool_1Prefab;

	private readonly List<GameObject> pool = new List<GameObject>();

	private void Awake()
	{
		BulletPool.Instacne = this;
	}

	public GameObject GetBulletPool_1()
	{
		foreach (GameObject burst in this.pool)
		{
			if (burst != null && !burst.activeSelf)
			{
				return burst;
			}
		}
		GameObject created = UnityEngine.Object.Instantiate<GameObject>(this.bulletPool_1Prefab);
		created.SetActive(false);
		this.pool.Add(created);
		return created;
	}
}
