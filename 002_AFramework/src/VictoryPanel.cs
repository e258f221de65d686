using DG.Tweening;
using UnityEngine;

public class VictoryPanel : MonoBehaviour
{
	/// <summary>
	/// OnEnable runs on every activation of the panel, not only the first.
	/// </summary>
	private void OnEnable()
	{
	}

	[SerializeField]
	private GameObject rewardButton;

	[SerializeField]
	private GameObject buttons;
}
