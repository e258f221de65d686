using System.Collections;
using UnityEngine;

/// <summary>
/// A burst of bullets: each enable fires defaultNumberShootEnd bullets along shootDirection, one
/// every shootInterval, spread at random when AllowToShootRandomly and turning the shooter when
/// AllowShootRotate; the burst's root goes inactive (back to its pool) after the last.
/// </summary>
public class BulletPool_1 : MonoBehaviour
{
	[SerializeField]
	private GameObject bulletPrefab;

	[SerializeField]
	private float bulletSpeed = 6f;

	[SerializeField]
	private float shootInterval = 0.1f;

	// Degrees each side of shootDirection a random shot may take.
	[SerializeField]
	private float randomAngle = 30f;

	// Degrees the shooter turns after each shot.
	[SerializeField]
	private float rotateStep = 15f;

	public Vector3 shootDirection = Vector3.right;

	public int defaultNumberShootEnd;

	public bool AllowToShootRandomly;

	public bool AllowShootRotate;

	private void OnEnable()
	{
		base.StartCoroutine(this.Shoot());
	}

	private IEnumerator Shoot()
	{
		float angle = 0f;
		for (int i = 0; i < this.defaultNumberShootEnd; i++)
		{
			float shot = angle;
			if (this.AllowToShootRandomly)
			{
				shot += Random.Range(-this.randomAngle, this.randomAngle);
			}
			Vector3 direction = Quaternion.Euler(0f, 0f, shot) * this.shootDirection;
			GameObject bullet = Object.Instantiate<GameObject>(this.bulletPrefab, base.transform.position, Quaternion.identity);
			bullet.GetComponent<Rigidbody2D>().velocity = direction * this.bulletSpeed;
			Object.Destroy(bullet, 3f);
			if (this.AllowShootRotate)
			{
				angle += this.rotateStep;
			}
			yield return new WaitForSeconds(this.shootInterval);
		}
		base.transform.root.gameObject.SetActive(false);
	}
}
