using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A damage number shown over what was hit; it removes itself after a second.
/// </summary>
public class TextUI : MonoBehaviour
{
	[SerializeField]
	private Text text;

	public void ShowDame(string dame)
	{
		this.text.text = dame;
		UnityEngine.Object.Destroy(base.gameObject, 1f);
	}
}
