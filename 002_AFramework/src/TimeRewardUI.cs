using System;
using AFramework;
using UnityEngine;
using UnityEngine.UI;

public class TimeRewardUI : MonoBehaviour
{
	/// <summary>
	/// Assigned in the inspector; the null defaults only silence unassigned-field warnings.
	/// </summary>
	[SerializeField] private Button watchAdsBtn = null;
	[SerializeField] private Text timeCountDownText = null;
	[SerializeField] private Animator animatorBtn = null;
	/// <summary>
	/// The coins a rewarded ad gives once the wait has passed, and the wait before the next one.
	/// </summary>
	[SerializeField] private int rewardCoin = 0;
	[SerializeField] private float waitSeconds = 0f;

	private const string NextTimeKey = "TimeRewardNext";

	private void Awake()
	{
		watchAdsBtn.onClick.AddListener(() => ManagerAds.Instance.GetReward(OnRewarded));
	}

	/// <summary>
	/// Counts down to the next reward as MM:SS; once it is due the button can be pressed and its
	/// animator plays.
	/// </summary>
	private void Update()
	{
		TimeSpan left = new DateTime(long.Parse(PlayerPrefs.GetString(NextTimeKey, "0"))) - DateTime.Now;
		bool ready = left <= TimeSpan.Zero;
		watchAdsBtn.interactable = ready;
		animatorBtn.enabled = ready;
		timeCountDownText.text = ready ? "00:00" : string.Format("{0:00}:{1:00}", (int)left.TotalMinutes, left.Seconds);
	}

	private void OnRewarded()
	{
		SaveData.Instance.AddedCoin(rewardCoin, false);
		PlayerPrefs.SetString(NextTimeKey, DateTime.Now.AddSeconds(waitSeconds).Ticks.ToString());
	}
}
