/*
 * Sets this object's TextMeshPro label to the localized text for key on Start and again on each
 * later enable, also in edit mode.
 */
using TMPro;
using UnityEngine;

[AddComponentMenu("NGUI/Localization/UICustomLocalize")]
[ExecuteInEditMode]
public class UICustomLocalize : MonoBehaviour
{
	public string value
	{
		set
		{
			GetComponent<TMP_Text>().text = value;
		}
	}

	private void OnEnable()
	{
		// Before Start the label is set by Start itself.
		if (this.mStarted)
		{
			this.OnLocalize();
		}
	}

	private void Start()
	{
		this.mStarted = true;
		this.OnLocalize();
	}

	public void OnLocalize()
	{
		this.value = Loc.Get(this.key);
	}

	public string key;

	private bool mStarted;
}
