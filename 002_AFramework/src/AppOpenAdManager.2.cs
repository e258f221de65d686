using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class AppOpenAdManager : SingletonMonoBehaviour<AppOpenAdManager>
{
	void Start()
	{
		StartCoroutine(ShowAdCo());
	}

	IEnumerator ShowAdCo()
	{		
		Time.timeScale = 0;
		// Realtime waits keep running while timeScale is 0; a scaled wait would never finish here.
		yield return new WaitForSecondsRealtime(0.1f);
		
		Time.timeScale = 1;
		yield return new WaitForSecondsRealtime(0.1f);
		
		// Leaves game time paused when the coroutine ends.
		Time.timeScale = 0;		
	}   
}
