/*
 * On each enable the reward button shows and the other buttons appear after 1.5 seconds.
 */
using DG.Tweening;
using UnityEngine;

public class VictoryPanel : MonoBehaviour
{
	private void OnEnable()
	{
		this.rewardButton.SetActive(true);
		this.buttons.SetActive(false);
		DOVirtual.DelayedCall(1.5f, () => this.buttons.SetActive(true));
	}

	[SerializeField]
	private GameObject rewardButton;

	[SerializeField]
	private GameObject buttons;
}
