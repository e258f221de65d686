using UnityEngine;

public class ChongChongTransform : MonoBehaviour
{
	private void Awake()
	{
		this.startScale.x = Mathf.Abs(base.transform.localScale.x);
		this.startScale.y = base.transform.localScale.y;
		this.startScale.z = base.transform.localScale.z;
	}

	/// <summary>
	/// Awake stores the size of the starting x scale, for example -2 and 2 both give 2. Whenever x
	/// turns negative, the scale is reset to that stored value.
	/// </summary>
	private void Update()
	{
		if (base.transform.localScale.x < 0f)
		{
			base.transform.localScale = this.startScale;
		}
	}

	private Vector3 startScale;
}
