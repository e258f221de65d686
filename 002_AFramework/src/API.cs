/*
 * Shows a bottom banner ad once about ten seconds of game time have passed after Start, and keeps
 * the player's money in PlayerPrefs.
 */
using System.Collections;
using UnityEngine;
using Mirelix;

public class API : SingletonMonoBehaviour<API>
{
	private void Start()
	{
		StartCoroutine(WaitBanner());
	}

	/// <summary>
	/// The player's money, kept under "Tongtien".
	/// </summary>
	int GetMoney()
	{
		return PlayerPrefs.GetInt("Tongtien");
	}

	void SetMoney(int value)
	{
		PlayerPrefs.SetInt("Tongtien", value);
	}
	IEnumerator WaitBanner()
	{
		float time = 0;
		while(time < 10)
        {
			// This is scaled time, so a timeScale of zero holds the banner back.
			time += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		ShowBanner();
	}

	void ShowBanner()
    {
		ManagerAds.Instance.ShowBanner(AdType.Bottom);
	}
}
