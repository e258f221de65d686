using TMPro;
using UnityEngine;

// Token: 0x02000109 RID: 265
public class EffValueCoin : MonoBehaviour
{
	// Token: 0x040005C2 RID: 1474
	[SerializeField]
	private TextMeshPro text;

	/// <summary>
	/// Shows "+value", then floats up for a second and is destroyed.
	/// </summary>
	public void SetValue(int value)
	{
		this.text.text = "+" + value;
		Destroy(base.gameObject, 1f);
	}

	private void Update()
	{
		base.transform.Translate(Vector3.up * Time.deltaTime);
	}
}
