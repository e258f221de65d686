using MoreMountains.NiceVibrations;
using UnityEngine;

public static class Vibration
{
	/// <summary>
	/// Every vibration follows the player's vibration setting.
	/// </summary>
	public static void Vibrate(HapticTypes type)
	{
		if (IsOn())
		{
			MMVibrationManager.Haptic(type);
		}
	}

	/// <summary>
	/// On Android the vibrator runs for the time given; elsewhere the haptic type plays.
	/// </summary>
	public static void VibrateWithTime(long milliseconds, HapticTypes type)
	{
		if (!IsOn())
		{
			return;
		}
		if (isAndroid())
		{
			vibrator.Call("vibrate", milliseconds);
		}
		else
		{
			MMVibrationManager.Haptic(type);
		}
	}

	public static void Vibrate(long[] pattern, int repeat, HapticTypes type)
	{
		if (!IsOn())
		{
			return;
		}
		if (isAndroid())
		{
			vibrator.Call("vibrate", pattern, repeat);
		}
		else
		{
			MMVibrationManager.Haptic(type);
		}
	}

	public static void Vibrate(long milliseconds)
	{
		VibrateWithTime(milliseconds, HapticTypes.LightImpact);
	}

	/// <summary>
	/// A short pop, as for a hit.
	/// </summary>
	public static void VibratePop()
	{
		VibrateWithTime(50, HapticTypes.LightImpact);
	}

	private static bool IsOn()
	{
		return PlayerPrefs.GetInt(GameController.VibrateKey, 1) == 1;
	}

	private static bool isAndroid()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	/// <summary>
	/// The static constructor runs once, before any static member of Vibration is first used.
	/// </summary>
	static Vibration()
	{
		if (isAndroid())
		{
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			vibrator = currentActivity.Call<AndroidJavaObject>("getSystemService", "vibrator");
		}
	}

	public static AndroidJavaClass unityPlayer;

	public static AndroidJavaObject currentActivity;

	public static AndroidJavaObject vibrator;
}
