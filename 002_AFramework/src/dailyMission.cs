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
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void checkTimeReset()
	{
	}

	public void resetQuest()
	{
	}

	public void nhanQuest()
	{
	}

	public void watchAds()
	{
	}

	private void HandleUnityVideoResult(bool success)
	{
	}

	public void changeText()
	{
	}

	public void hopQua(int index)
	{
	}

	public void okPanelBox(int index)
	{
	}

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
