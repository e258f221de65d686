using UnityEngine;

public class dongBang : MonoBehaviour
{
	private void Start()
	{
		this.dongbang = false;
		this.snow.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// While frozen the snow grows, 4 a second, up to snowScaleMax.
	/// </summary>
	private void Update()
	{
		if (this.dongbang && this.snow.transform.localScale.x < this.snowScaleMax)
		{
			this.snow.transform.localScale = this.snow.transform.localScale + new Vector3(4f * Time.deltaTime, 4f * Time.deltaTime, 0f);
		}
	}

	/// <summary>
	/// Freezes the object in place (its body stops) or lets it go.
	/// </summary>
	public void Freeze(bool freeze)
	{
		this.dongbang = freeze;
		Rigidbody2D body = base.GetComponent<Rigidbody2D>();
		if (body != null)
		{
			body.velocity = Vector2.zero;
			body.constraints = freeze ? RigidbodyConstraints2D.FreezeAll : RigidbodyConstraints2D.FreezeRotation;
		}
	}

	public GameObject snow;

	public float snowScaleMax;

	private bool dongbang;
}
