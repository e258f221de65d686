using System;
using UnityEngine;

/// <summary>
/// Unity serializes fields by name, so renaming one drops values already set in the inspector.
/// </summary>
[Serializable]
public class AchievementInfo {
	public string achievementName;
	[Header("Type Achievement")]
	public TypeAchievement typeAchievement;
	public string title;
	public string infomation;
	[Header("Achievement Value setting")]
	public int valueToComplete;
	[Header("Achievement Value Reward")]
	public TypeItem typeItemReward;
	public int valueReward;
	[Header("Displaying")]
	public Sprite displaySprite;
	/// <summary>
	/// The slot of this achievement in the scriptable's list, which also keys its saved state.
	/// </summary>
	public int resourceIndex;

	/// <summary>
	/// The scriptable that holds this achievement, with the locked and unlocked icons.
	/// </summary>
	public AchievementScriptableObject achievementScriptable;

	/// <summary>
	/// The progress counted so far, refreshed by GetAchievementComplete.
	/// </summary>
	[NonSerialized]
	public int complete;

	/// <summary>
	/// Whether the reward being collected is the doubled one, paid by a rewarded ad.
	/// </summary>
	[NonSerialized]
	public bool ishaveAds;

	public string titleText => title;

	public string infomationText => infomation;

	public int rewardValue => valueReward;

	public int x2RewardValue => valueReward * 2;

	public int achievementTarget => valueToComplete;

	public AchievementRewardType rewardType => (AchievementRewardType)typeItemReward;

	public bool isCompleted => GetAchievementComplete() >= valueToComplete;

	/// <summary>
	/// Whether the reward was collected, saved under the achievement's slot.
	/// </summary>
	public bool giveReward
	{
		get => PlayerPrefs.GetInt("Achievement_Reward_" + resourceIndex, 0) == 1;
		set => PlayerPrefs.SetInt("Achievement_Reward_" + resourceIndex, value ? 1 : 0);
	}

	public bool IsRewardCollected()
	{
		return giveReward;
	}

	/// <summary>
	/// Reads the count of this achievement's kind: an enemy kind's kills as the game saves them
	/// ("Kill_" + the enemy), a boss's first kill as its kills up to one, any other kind as Count
	/// saved it ("Achievement_" + the kind's name).
	/// </summary>
	public int GetAchievementComplete()
	{
		TypeAchievement type = typeAchievement >= TypeAchievement.FirstKillTheBossB1 ? typeAchievement - TypeAchievement.FirstKillTheBossB1 + TypeAchievement.KillTheBossB1 : typeAchievement;
		bool enemy = type >= TypeAchievement.KillTheEnemyE1 && type <= TypeAchievement.KillTheEnemyE8;
		complete = PlayerPrefs.GetInt(enemy ? "Kill_" + (EnemyName)(type - TypeAchievement.KillTheEnemyE1) : "Achievement_" + type, 0);
		complete = type == typeAchievement ? complete : Mathf.Min(complete, 1);
		return complete;
	}

	/// <summary>
	/// Counts what was done in play toward the achievements of its kind.
	/// </summary>
	public static void Count(TypeAchievement type, int value = 1)
	{
		PlayerPrefs.SetInt("Achievement_" + type, PlayerPrefs.GetInt("Achievement_" + type, 0) + value);
	}

	/// <summary>
	/// Saves the skin or sword under its key as owned; the first time counts as an unlock of its
	/// kind.
	/// </summary>
	public static void Unlock(TypeAchievement type, string key)
	{
		if (!GameData.GetDataBool(key))
		{
			Count(type);
		}
		GameData.SetDataBool(key, true);
	}
}
