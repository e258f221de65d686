using System.Collections;
using UnityEngine;
using Mirelix;

public class API : SingletonMonoBehaviour<API>
{
	int GetMoney()
	{
		return 100;
	}

	void SetMoney(int value)
	{

	}
	IEnumerator WaitBanner()
	{
		float time = 0;
		// Counts scaled time, so the banner waits longer while timeScale is lowered, and never
		// appears at zero.
		while(time < 10)
        {
			time += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		ShowBanner();
	}

	void ShowBanner()
    {

	}
}
