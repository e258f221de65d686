/*
 * Runs a star-rating prompt that appears on certain level completions until the player has rated.
 * Each time the panel is enabled while unrated, it counts a completion and stays visible only on
 * the 3rd, 10th or 25th one, and only when `Global.showRateApp` is set. Otherwise it deactivates
 * itself. Star clicks store the count and reveal the rate button. A 3- or 4-star pick also reveals
 * the no-rate button and hand after a short delay. Confirming marks the app as rated and logs the
 * star count, and "later" restarts the completion count.
 */
using System.Collections;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;

public partial class RatePanel : MonoBehaviour
{
	private void OnEnable()
	{
		if (!Global.HasRated)
		{
			// The count goes up on every enable, so the prompt is tied to how often this panel is
			// shown, not to a separate level event.
			Global.timesCompleteLevel++;
			if ((Global.timesCompleteLevel == 3 || Global.timesCompleteLevel == 10 || Global.timesCompleteLevel == 25) && Global.showRateApp)
			{
				// Both buttons start at zero scale: the rate button shows after any star pick, the
				// no-rate button only after a 3- or 4-star pick.
				this.rateBtn.transform.localScale = new Vector3(0f, 0f, 0f);
				this.noRateBtn.transform.localScale = new Vector3(0f, 0f, 0f);
				this.hand.SetActive(false);
				this.indexStar = 0;
				this.canRate = false;
				for (int i = 0; i < this.starButtons.Length; i++)
				{
					this.starButtons[i].GetComponent<Animator>().Play("Idle");
				}
				return;
			}
			base.gameObject.SetActive(false);
		}
		else
		{
			base.gameObject.SetActive(false);
		}
	}

	public void btnYesRate()
	{
		if (this.indexStar < 3)
		{
			// A pick below 3 stars runs every listener attached to the no-rate button instead of
			// rating, so the analytics log and the `HasRated` flag are skipped.
			this.noRateBtn.onClick?.Invoke();
		}
		else
		{
			this.ClosePanelAnim();
			Global.HasRated = true;
			AnalyticManager.Instance.LogRateApp(this.indexStar);
		}
	}

	public void btnYesRateManu()
	{
		Global.HasRated = true;
		AnalyticManager.Instance.LogRateApp(this.indexStar);
	}

	public void BtnLaterRate()
	{
		// Setting the count back to zero restarts the schedule, so the next prompt comes after
		// three more enables.
		Global.timesCompleteLevel = 0;
		this.ClosePanelAnim();
	}

	private void CheckStar()
	{
		int star = 0;
		for (int i = 0; i < this.starButtons.Length; i++)
		{
			this.starButtons[i].GetComponent<Animator>().Play("Idle");
		}
		// With `indexStar` 3, stars 0, 1 and 2 play "Select" and the rest stay "Idle", so `index`
		// must not exceed the number of stars.
		while (star < this.indexStar)
		{
			this.starButtons[star].GetComponent<Animator>().Play("Select");
			star++;
		}
	}

	public void ClosePanelAnim()
	{
		base.gameObject.SetActive(false);
	}

	public void ClickStarButton(int index)
	{
		this.indexStar = index;
		this.CheckStar();
		// Any pick offers the rate button; btnYesRate sends fewer than 3 stars to no-rate.
		this.rateBtn.transform.localScale = new Vector3(1f, 1f, 1f);
		if (this.indexStar == 3 || this.indexStar == 4)
		{
			base.StartCoroutine(this.DelayShowNotRate());
			return;
		}
	}

	private IEnumerator DelayShowNotRate()
	{
		// Holds the no-rate button hidden for 0.25 seconds after the star animation starts.
		yield return new WaitForSeconds(0.25f);
		this.canRate = true;
		this.noRateBtn.transform.localScale = new Vector3(1f, 1f, 1f);
		this.hand.SetActive(true);
	}

	[SerializeField]
	private GameObject[] starButtons;

	[SerializeField]
	private Button rateBtn;

	[SerializeField]
	private Button noRateBtn;

	[SerializeField]
	private GameObject hand;

	private int indexStar;

	private bool canRate;
}
