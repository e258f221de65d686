/*
 * Shows a win reward popup in which an arrow sweeps back and forth across multiplier slots while
 * the player chooses between a multiplied and a plain coin reward. On enable it stops the win
 * particles and replays them two seconds later, reads the current and collected coin counts, and
 * starts the sweep. The sweep is a chain of 3-second linear tweens, each starting its own
 * coroutine that samples the arrow position every frame to pick the slot index and show only that
 * slot's text. Either button kills the tween, credits coins, zeroes the collected count, requests
 * an interstitial ad and hides the popup.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DG.Tweening;

using TMPro;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class VictoryPopup : MonoBehaviour
{
	[SerializeField] private Button rewardCoinButton;
	[SerializeField] private Button noThanksButton;

	[SerializeField] private TextMeshProUGUI valueRewardCoinText;
	[SerializeField] private TextMeshProUGUI valueCoinCollectedValueText;

	[SerializeField] private List<ParticleSystem> listEffectWin;

	[SerializeField] private GameObject       blockClickObj;
	[SerializeField] [Header("Config Slider")] private RectTransform      arrowRect;
	/// <summary>
	/// Anchored x boundaries of the slots. First and Last are the sweep endpoints, and
	/// CheckIndexArrowMove compares the arrow against the entries below the last one.
	/// </summary>
	[SerializeField]                           private List<float>        listLimitPosXSlotSlider;
	/// <summary>
	/// Slot labels, indexed the same way as the limits. The text of the selected label supplies the
	/// multiplier.
	/// </summary>
	[SerializeField]                           private List<TextMeshProUGUI> listTextSlotSlider;

	/// <summary>
	/// True while the running tween heads toward the first limit. The tween's OnComplete flips it.
	/// </summary>
	private bool arrowMoveLeft;

	private int valueCoin;
	private int valueXCoin;

	private int indexSlotSlider;
	private void Start()
	{
		this.rewardCoinButton.onClick.AddListener(this.RewardCoinButtonClick);
		this.noThanksButton.onClick.AddListener(this.NoThanksButtonClick);
	}

	private void OnEnable()
	{
		this.StopAllParticleWin();
		StartCoroutine(DelayTimeEffectWin());
		// Activated on every enable, but deactivated only in RewardCoinButtonClick.
		this.blockClickObj.SetActive(true);
		// Reset before MoveArrowSliderVFX so every showing starts from slot 0 with a sweep toward
		// the first limit.
		this.indexSlotSlider   = 0;
		this.arrowMoveLeft     = true;
		this.noThanksButton.gameObject.SetActive(false);
		StartCoroutine(DelayShowNoThanks());
		this.valueCoin         = ResourceController.Coin.GetCoin();
		this.valueXCoin        = ResourceController.Coin.GetCoinCollect();
		// Shows the collected coins doubled, whichever slot the arrow is on.
		this.valueRewardCoinText.text = this.valueXCoin * 2 + "(X2)";
		this.valueCoinCollectedValueText.text = LevelController.ConditionsCollecttingCoin + "/" + valueCoin;
		this.MoveArrowSliderVFX();
	}

	private void RewardCoinButtonClick()
	{
		// Killing the tween freezes the arrow, so indexSlotSlider keeps the slot last sampled
		// under it.
		this.StopSlider();
		this.blockClickObj.SetActive(false);
		this.valueXCoin =  ResourceController.Coin.GetCoinCollect();
		// The collected coins times the multiplier the selected slot shows: 40 collected coins on
		// a slot reading "x3" give 120.
		var newValueCoin = this.valueXCoin * listTextSlotSlider[indexSlotSlider].text.AsPositiveInt();
		ResourceController.Coin.CollectCoin(newValueCoin);
		// Collected coins are zeroed after being credited so they are not counted again.
		ResourceController.Coin.SetCoinCollect(0);
		ManagerAds.Instance.ShowInterval();
		this.Hide();
	}

	private IEnumerator DelayShowNoThanks()
	{
		yield return new WaitForSeconds(2f);
		this.noThanksButton.gameObject.SetActive(true);
	}

	private void NoThanksButtonClick()
	{
		this.StopSlider();
		// Credits the collected count read in OnEnable, unmultiplied.
		ResourceController.Coin.CollectCoin(this.valueXCoin);
		ResourceController.Coin.SetCoinCollect(0);
		ManagerAds.Instance.ShowInterval();
		this.Hide();
	}

	private void CloseButtonClick()
	{
		this.Hide();
	}

	private void Hide()
	{
		this.gameObject.SetActive(false);
	}

	private void StopAllParticleWin()
	{
		for (var i = 0; i < this.listEffectWin.Count; i++)
		{
			this.listEffectWin[i].Stop();
		}
	}

	private IEnumerator DelayTimeEffectWin()
	{
		yield return new WaitForSeconds(2f);
		for (var i = 0; i < this.listEffectWin.Count; i++)
		{
			this.listEffectWin[i].Play();
		}
	}

	private void MoveArrowSliderVFX()
	{
		// Each sweep lasts 3 seconds whatever the distance. OnComplete reverses the direction and
		// starts the next sweep, so the loop runs until StopSlider kills the tweens on arrowRect.
		arrowRect.DOAnchorPosX(this.arrowMoveLeft ? listLimitPosXSlotSlider.First() : listLimitPosXSlotSlider.Last(), 3f).SetId("rewardSlider")
		                                                                            .SetEase(Ease.Linear)
		                                                                            .OnComplete(() =>
		                                                                             {
			                                                                             this.arrowMoveLeft = !this.arrowMoveLeft;
			                                                                             MoveArrowSliderVFX();
		                                                                             });
		StartCoroutine(CheckIndexArrowMove());
	}

	private void StopSlider()
	{
		arrowRect.DOKill();
	}

	private IEnumerator CheckIndexArrowMove()
	{
		// Waits one frame so the new tween has moved the arrow before sampling. The index is
		// sampled again each frame while this sweep runs, so it follows the arrow to where
		// StopSlider leaves it; the next sweep flips arrowMoveLeft and samples on its own.
		var sweepLeft = this.arrowMoveLeft;
		yield return null;
		// Checks indices from Count-2 down to 0 and takes the first one whose limit is greater
		// than the arrow's x. With limits [-300, 0, 300], x = -100 selects index 1, and x = 150
		// matches none, so the index and texts stay unchanged.
		for (var i = 1; i < listLimitPosXSlotSlider.Count; i++)
		{
			var indexListPosSlotSlider = listLimitPosXSlotSlider.Count - 1 - i;
			if (arrowRect.anchoredPosition.x < listLimitPosXSlotSlider[indexListPosSlotSlider])
			{
				foreach (var textSlot in listTextSlotSlider)
				{
					textSlot.enabled = false;
				}
				listTextSlotSlider[indexListPosSlotSlider].enabled = true;
				indexSlotSlider                                    = indexListPosSlotSlider;
				break;
			}
		}
		if (sweepLeft == this.arrowMoveLeft)
		{
			StartCoroutine(CheckIndexArrowMove());
		}
	}
}
