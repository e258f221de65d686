using TMPro;
using UnityEngine;

public class EffValueCoin : MonoBehaviour
{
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
