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
    private static RewardID rewardIDIP;
    private static string interPosition;
    private static string interLevel;
    
    public static void LogEvent(string eventName, string param, string level)
    {
        string value = param + "_" + level;
        Parameter param2 = new Parameter(FirebaseAnalytics.ParameterItemName, value);
        FirebaseAnalytics.LogEvent(eventName, param2);
        Debug.LogWarningFormat("firebase log: eventName={0},itemName={1}", eventName, param);
    }
    
    public static void LogEvent(string eventName)
    {
        FirebaseAnalytics.LogEvent(eventName);
        Debug.LogWarningFormat("firebase log: eventName={0}", eventName);
    }
    
    public static void RewardVideoAd(RewardType rewardType, RewardID rewardID)
    {
    }

    public static void RewardVideoImpression()
    {
    }

    public static void SetInterValue(InterPosition _interPosition, string level)
    {
        interPosition = _interPosition.ToString();
        interLevel = level;
    }

    public static void InterImpression()
    {
    }

    public static void ButtonClick(ChannelID channelID, ButtonID buttonID)
    {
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
    }

    public static void AdjustTrackEvent(string eventToken)
    {
        AdjustEvent adjustEvent = new AdjustEvent(eventToken);
        Debug.LogWarning("firebase log: eventName=AdjustTrackEvent " + eventToken);
        Adjust.trackEvent(adjustEvent);
    }
}
