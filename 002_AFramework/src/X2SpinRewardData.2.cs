using GoogleMobileAds.Api;
using System;

/// <summary>
/// Append new IDs at the end; inserting shifts every later integer value.
/// </summary>
public enum RewardID
{
	GetSwordInNewSword,
	X2Bonus,
	Revive,
	SkipInGame,
	SkipInHome,
	LiveInHome,
	CoinInHome,
	CoinInRequest,
	GetSkinInShop,
	GetSkinInNewSkin,
	LiveInGame,
	ClaimDailyX2,
	MagnetGame,
	TrySkinInHome,
	TrySkinInGame,
	TrySkinInShop,
	TrySkillInShop,
	GetSkinInHome,
	ClaimSkinDaily,
	MagnetInHome,
	StartSpin,
	X2SpinReward,
	GetSkinSpin,
	AddAdsCount,
	OpenBoxLottery,
	StickClashUpgrade,
	X2CoinStickClashLose,
	GetRewardStickClashWin,
	X2RewardWordCompleted,
	OpenBoxAdsWordCompleted,
	TrySkillInGame,
	X2RewardAchievement,
	GetPet,
	GetMoreDice,
	GetX2RewardDice,
	GetSkillInShop,
	GetMoreKeyChest,
	GetSpecialSkin,
}

public enum RewardType
{
	Request, Impression, Completed, Cancel
}

/// <summary>
/// Shares its name with AFramework.IAP.RewardInfo; qualify one where both namespaces are imported.
/// </summary>
[Serializable]
public class RewardInfo
{
	public TypeItemDice typeItemReward;
	public int valueReward;
	public int probability;
}
