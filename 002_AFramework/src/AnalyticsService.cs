/*
 * Sends game analytics to Firebase Analytics and to Adjust through static methods. Ad flows keep
 * state between calls. RewardVideoAd with Request stores the reward id that RewardVideoImpression
 * later reports, and SetInterValue stores the position and level that InterImpression reports, so
 * each setter must run first. Impression counts persist in PlayerPrefs, and a milestone Adjust
 * event fires when the stored count reaches exactly its number. Button, ads-display and inter
 * events go through the three-string LogEvent, which folds two values into one item name.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using AppsFlyerSDK;
using com.adjust.sdk;
using System.Security.Cryptography;
using DO = JetBrains.Annotations.CanBeNullAttribute;

public class AnalyticsService
{
    /// <summary>
    /// Set only by RewardVideoAd on a Request; until then RewardVideoImpression reports the default
    /// value of RewardID.
    /// </summary>
    private static RewardID rewardIDIP;
    /// <summary>
    /// Null until SetInterValue runs; string concatenation treats null as empty, so an
    /// InterImpression before any SetInterValue logs the item name "_".
    /// </summary>
    private static string interPosition;
    private static string interLevel;
    
    public static void LogEvent(string eventName, string param, string level)
    {
        // Example: param "Home" and level "12" give the item name "Home_12". The console line
        // shows only param, not level.
        string value = param + "_" + level;
        Parameter parameter = new Parameter(FirebaseAnalytics.ParameterItemName, value);
        FirebaseAnalytics.LogEvent(eventName, parameter);
        Debug.LogWarningFormat("firebase log: eventName={0},itemName={1}", eventName, param);
    }
    
    public static void LogEvent(string eventName)
    {
        FirebaseAnalytics.LogEvent(eventName);
        Debug.LogWarningFormat("firebase log: eventName={0}", eventName);
    }

    /// <summary>
    /// Logs an event with number parameters given as name, value pairs.
    /// </summary>
    public static void LogEvent(string eventName, params object[] nameValuePairs)
    {
        // Integer division drops an unpaired last element, so four or five arguments both make two
        // parameters. A call with exactly two strings after the event name binds to the
        // three-string overload, not to this one.
        Parameter[] parameters = new Parameter[nameValuePairs.Length / 2];
        for (int i = 0; i < parameters.Length; i++)
        {
            // Names must be strings or the cast throws. Values go through Convert.ToInt64, so 3.7
            // is logged as 4 and a non-numeric string throws.
            parameters[i] = new Parameter((string)nameValuePairs[2 * i], System.Convert.ToInt64(nameValuePairs[2 * i + 1]));
        }
        FirebaseAnalytics.LogEvent(eventName, parameters);
        Debug.LogWarningFormat("firebase log: eventName={0}", eventName);
    }
    
    public static void RewardVideoAd(RewardType rewardType, RewardID rewardID)
    {
        // Only Request and Completed send Adjust events; other RewardType values are logged to
        // Firebase alone.
        if (rewardType == RewardType.Request)
        {
            rewardIDIP = rewardID;
            AdjustTrackEvent(AdjustEventToken.reward_click);
        }
        else if (rewardType == RewardType.Completed)
        {
            AdjustTrackEvent(AdjustEventToken.reward_completed);
        }
        // The event name uses the lowercased enum name, e.g. Completed gives
        // "reward_video_completed".
        FirebaseAnalytics.LogEvent("reward_video_" + rewardType.ToString().ToLower(), new Parameter("reward_id", rewardID.ToString()));
    }

    /// <summary>
    /// Logs the impression of the reward last requested; the fourth impression also sends its own
    /// Adjust event.
    /// </summary>
    public static void RewardVideoImpression()
    {
        FirebaseAnalytics.LogEvent("reward_video_impression", new Parameter("reward_id", rewardIDIP.ToString()));
        AdjustTrackEvent(AdjustEventToken.reward_impression);
        // The stored count keeps rising past 4 across sessions, so this fires once: a stored 3
        // becomes 4 and fires, then 4 becomes 5 and does not.
        if (CountImpression("reward_impression_count") == 4)
        {
            AdjustTrackEvent(AdjustEventToken.reward_impression_4);
        }
    }

    public static void SetInterValue(InterPosition _interPosition, string level)
    {
        interPosition = _interPosition.ToString();
        interLevel = level;
    }

    /// <summary>
    /// Logs the impression with the position and level set last; the fifth impression also sends
    /// its own Adjust event.
    /// </summary>
    public static void InterImpression()
    {
        LogEvent("inter_impression", interPosition, interLevel);
        AdjustTrackEvent(AdjustEventToken.inter_impression);
        // As with rewards, only the step from a stored 4 to 5 sends this event.
        if (CountImpression("inter_impression_count") == 5)
        {
            AdjustTrackEvent(AdjustEventToken.inter_impression_5);
        }
    }

    private static int CountImpression(string key)
    {
        // A missing key counts as 0, so the first call stores and returns 1.
        int count = PlayerPrefs.GetInt(key, 0) + 1;
        PlayerPrefs.SetInt(key, count);
        return count;
    }

    public static void ButtonClick(ChannelID channelID, ButtonID buttonID)
    {
        LogEvent("button_click", channelID.ToString(), buttonID.ToString());
    }

    public static void SkinTracking(SkinType skinType, int skinID)
    {
        Parameter[] parameters = new Parameter[]
        {
            new Parameter("level_type", skinType.ToString()),
            new Parameter("id", skinID)
        };
        FirebaseAnalytics.LogEvent("used_skin", parameters);
        Debug.LogWarningFormat("firebase log: eventName=used_skin, skinType={0}, skinID={1}", skinType, skinID);
    }
    
    public static void SwordTracking(SkinType skinType, int skinID)
    {
        Parameter[] parameters = new Parameter[]
        {
            new Parameter("level_type", skinType.ToString()),
            new Parameter("sword", skinID)
        };
        FirebaseAnalytics.LogEvent("used_sword", parameters);
        Debug.LogWarningFormat("firebase log: eventName=used_sword, skinType={0}, skinID={1}", skinType, skinID);
    }
    
    public static void PetTracking(SkinType skinType, int skinID)
    {
        Parameter[] parameters = new Parameter[]
        {
            new Parameter("level_type", skinType.ToString()),
            new Parameter("pet", skinID)
        };
        FirebaseAnalytics.LogEvent("used_pet", parameters);
        Debug.LogWarningFormat("firebase log: eventName=used_pet, skinType={0}, skinID={1}", skinType, skinID);
    }

    public static void AdsDisplay(RewardID rewardID, ChannelID channelID)
    {
        LogEvent("ads_display", rewardID.ToString(), channelID.ToString());
    }

    public static void AdjustTrackEvent(string eventToken)
    {
        // Callers pass fields of AdjustEventToken; the event carries only the token, with no
        // revenue or extra parameters.
        AdjustEvent adjustEvent = new AdjustEvent(eventToken);
        Debug.LogWarning("firebase log: eventName=AdjustTrackEvent " + eventToken);
        Adjust.trackEvent(adjustEvent);
    }
}
