using UnityEngine;

// Placeholder for the class of issue 3 (Ads and purchases); dropped at merge.
public class ManagerAds : SingletonMonoBehaviour<ManagerAds>
{
	public bool bannerShowing;

	public void ShowBanner(AdType type)
	{
		this.bannerShowing = true;
	}

	public void HideBanner(AdType type)
	{
		this.bannerShowing = false;
	}
}
