/*
 * Holds a build's app, store and ad setup as plain fields that Unity serializes and shows in the
 * inspector, where the Space and TextArea attributes only change the layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ApiInfor
{
	public bool IsEnableDebug;

	public int versionCode;

	[TextArea]
	public string whatNewVersion;

	public string BundleId;

	[Tooltip("https://storage.example/folders/store-links")]
	public string StoreLink;

	[Space(15f)]
	public bool IsUseBanner;

	public bool IsUseInterstitial;

	public bool IsUseReward;

	public string AppName;

	public string AppId;

	public string ApplovingSDKKey;

	public bool isMuted;

	public bool useAdmix;

	[Space(15f)]
	public string BannerId;

	public string InterstitialId;

	public string RewardId;

	[Space(15f)]
	public int InterstitialInterval;

	[Space(15f)]
	public float TimeLoading;

	/// <summary>
	/// The three spin lists are separate arrays, and nothing here keeps their lengths equal.
	/// </summary>
	public int[] listPercentageSpin;

	public int[] listValueSpin;

	public int[] listTypeSpin;

	public int NumTryLoad;

	[Space(15f)]
	public List<string> TestDevices;

	public List<string> KeyWords;

	[Space(15f)]
	public MaxAdContentRating MaxAdContentRating;
}
