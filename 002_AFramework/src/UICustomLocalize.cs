using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes OnEnable and Start run in the editor outside Play mode too.
/// </summary>
[AddComponentMenu("NGUI/Localization/UICustomLocalize")]
[ExecuteInEditMode]
public class UICustomLocalize : MonoBehaviour
{
	/// <summary>
	/// This property is write-only: callers can assign it but never read it.
	/// </summary>
	public string value
	{
		set
		{
		}
	}

	private void OnEnable()
	{
	}

	private void Start()
	{
	}

	public void OnLocalize()
	{
	}

	public string key;

	private bool mStarted;
}
