/*
 * Lists the reward ids as an enum whose integer values count up from 0 in declaration order, with
 * no value set by hand.
 */
using GoogleMobileAds.Api;
using System;

/// <summary>
/// Append new IDs at the end; inserting shifts every later integer value.
/// </summary>
public enum RewardID
{
	/// <summary>
	/// GetSwordInNewSword is 0 and each later member is one more, so Revive is 2 and GetSpecialSkin
	/// is 37.
	/// </summary>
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
