using MoreMountains.NiceVibrations;
using UnityEngine;

public static class Vibration
{
	public static void Vibrate(HapticTypes type)
	{
	}

	public static void VibrateWithTime(long milliseconds, HapticTypes type)
	{
	}

	public static void Vibrate(long[] pattern, int repeat, HapticTypes type)
	{
	}

	private static bool isAndroid()
	{
		return false;
	}

	/// <summary>
	/// The static constructor runs once, before any static member of Vibration is first used.
	/// </summary>
	static Vibration()
	{
	}

	public static AndroidJavaClass unityPlayer;

	public static AndroidJavaObject currentActivity;

	public static AndroidJavaObject vibrator;
}
