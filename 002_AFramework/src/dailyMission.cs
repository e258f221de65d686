using Com.LuisPedroFonseca.ProCamera2D;
using GoogleMobileAds.Api;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class dailyMission : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		this.timeResetQuest = new DateTime(long.Parse(PlayerPrefs.GetString("TimeResetQuest", "0")));
		this.checkTimeReset();
		this.changeText();
	}

	private void Update()
	{
		this.checkTimeReset();
	}

	/// <summary>
	/// The quests start again once the reset time has passed.
	/// </summary>
	public void checkTimeReset()
	{
		if (DateTime.Now >= this.timeResetQuest)
		{
			this.resetQuest();
		}
	}

	/// <summary>
	/// Picks the day's quest of each difficulty, clears its action's count and its claim, and sets
	/// the next reset at the coming midnight.
	/// </summary>
	public void resetQuest()
	{
		string[][] quests = { this.textQuestE, this.textQuestN, this.textQuestH };
		for (int i = 0; i < QuestCount; i++)
		{
			PlayerPrefs.SetInt("QuestClaim_" + i, 0);
			PlayerPrefs.SetInt("QuestStep_" + i, DateTime.Now.DayOfYear % quests[i].Length);
			PlayerPrefs.SetInt("Quest_" + this.QuestId(i), 0);
		}
		this.timeResetQuest = DateTime.Today.AddDays(1.0);
		PlayerPrefs.SetString("TimeResetQuest", this.timeResetQuest.Ticks.ToString());
		this.changeText();
	}

	/// <summary>
	/// Claims every quest done and not yet claimed, a point each.
	/// </summary>
	public void nhanQuest()
	{
		this.ClaimDoneQuests(1);
	}

	public void watchAds()
	{
		ManagerAds.Instance.ShowReward(this.HandleUnityVideoResult);
	}

	/// <summary>
	/// A rewarded ad claims the done quests at two points each.
	/// </summary>
	private void HandleUnityVideoResult(bool success)
	{
		if (success)
		{
			this.ClaimDoneQuests(2);
		}
	}

	private void ClaimDoneQuests(int points)
	{
		for (int i = 0; i < QuestCount; i++)
		{
			this.ClaimQuest(i, points);
		}
	}

	/// <summary>
	/// A quest is done once the game has recorded its action (GameController.CheckQuestAction).
	/// </summary>
	public bool IsQuestDone(int index)
	{
		return PlayerPrefs.GetInt("Quest_" + this.QuestId(index), 0) >= 1;
	}

	/// <summary>
	/// The action id of a slot's quest of the day: the quests of the easy, normal and hard lists
	/// numbered in that order, so with three easy quests the first normal one is action 3.
	/// </summary>
	private int QuestId(int index)
	{
		string[][] quests = { this.textQuestE, this.textQuestN, this.textQuestH };
		int id = PlayerPrefs.GetInt("QuestStep_" + index, 0);
		for (int i = 0; i < index; i++)
		{
			id += quests[i].Length;
		}
		return id;
	}

	public bool IsQuestClaimed(int index)
	{
		return PlayerPrefs.GetInt("QuestClaim_" + index, 0) == 1;
	}

	/// <summary>
	/// A done quest not yet claimed adds its points to the daily points (at most 11) and is
	/// claimed.
	/// </summary>
	public void ClaimQuest(int index, int points)
	{
		if (!this.IsQuestDone(index) || this.IsQuestClaimed(index))
		{
			return;
		}
		PlayerPrefs.SetInt("QuestClaim_" + index, 1);
		PlayerPrefsX.SetPointPrefs(Mathf.Min(PlayerPrefsX.GetPointPrefs() + points, 11));
		this.changeText();
	}

	public void changeText()
	{
		UIQuest.Instance.UpdateQuestE();
		UIQuest.Instance.UpdateQuestN();
		UIQuest.Instance.UpdateQuestH();
	}

	public void hopQua(int index)
	{
		this.panelbox[index].SetActive(true);
	}

	public void okPanelBox(int index)
	{
		this.panelbox[index].SetActive(false);
	}

	private const int QuestCount = 3;

	/// <summary>
	/// Static, so one reference is shared by every instance and keeps its value across scene loads
	/// until it is overwritten.
	/// </summary>
	public static dailyMission Instance;

	public string[] textQuestE;

	public string[] textQuestN;

	public string[] textQuestH;

	public string[] textDetailE;

	public string[] textDetailN;

	public string[] textDetailH;

	public GameObject[] panelbox;

	/// <summary>
	/// Private and not serialized, so each new instance starts at DateTime.MinValue until code
	/// assigns it.
	/// </summary>
	private DateTime timeResetQuest;
}
