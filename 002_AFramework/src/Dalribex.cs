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
[Serializable]
public class BannerConfig
{
	public bool inGameBanner;

	public bool inUIBanner;

	public bool inArenaBanner;

	public bool useBanner;
}
[Serializable]
public enum ButtonState
{
	/// <summary>
	/// None is 0, so it is the state of any field left unset.
	/// </summary>
	None,
	PressedDown,
	Released,
	Held
}
public enum ChannelID
{
	RevivePopup,
	Home,
	Game,
	PausePopup,
	SkinShop,
	DailyReward,
	RequestCoin,
	ShopPopup,
	SpinPopup,
	PersonalShop,
	LotteryPopup,
	StickClash,
	Achievement,
	Dice
}
[Serializable]
public enum CharacterStickClashName
{
	/// <summary>
	/// StickBoy is 0 and is the default characterName for new stats entries; reordering changes
	/// saved characters.
	/// </summary>
	StickBoy,
	StickGirl
}
[Serializable]
public class CharacterStickClashStats
{
	public int level;

	public int strength;

	public CharacterStickClashName characterName;
}
[Serializable]
public class ConfigData
{
	public MoreGameInfo featured;

	public MoreGameInfo[] moreGames;
}
[Serializable]
public class DiceRemote
{
	public bool isUseDice;

	public int coinGetMoreDicePrice;

	public int diceGetWithCoin;

	public int diceGetWithAds;

	public int diceNumberFirst;
}
[Serializable]
public class DiceRewardInfo
{
	public string type;

	public List<RewardInfo> listRewardInfo;
}
[CreateAssetMenu]
public class DiceRewardScriptableObject : ScriptableObject
{
	public List<DiceRewardInfo> listDiceRewardInfo;
}
[Serializable]
public enum DoorType
{
	/// <summary>
	/// RED is 0 and BLUE is 1 in saved data, so swapping the order swaps door colours in existing
	/// assets.
	/// </summary>
	RED,
	BLUE
}
public class EditInIsolation : MonoBehaviour
{
	/// <summary>
	/// Serialized so the values persist with the object, but hidden so the inspector cannot edit
	/// them.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	private bool[] _wasEnabled;
}
[Serializable]
public enum EnemyName
{
	/// <summary>
	/// Unity saves enum fields as integers, so add new names at the end; inserting or reordering
	/// shifts which enemy existing saved data points to.
	/// </summary>
	E1,
	E2,
	E3,
	E4,
	E5,
	E6,
	E7,
	E8,
	B1,
	B2,
	B3,
	B4,
	B5,
	B6,
	B7,
	B8,
	B9,
	B10,
	LotusBud,
	LotusLeaves,
	Bomb,
	GuavaFruit,
	Accorn,
	OnionHead,
	RubberFireBoll
}
[Serializable]
public enum EnemyStickClashName
{
	Creep,
	Boss
}
[Serializable]
public class EnemyStickClashStats
{
	public int level;

	public int strength;

	public EnemyStickClashName enemyName;

	public int health;

	public int currentStepFight;

	public int currentLevelFight;

	public void ResetHealth()
	{
		health = strength;
	}
}
public enum EventID
{
	UpdateData,
	Victory,
	UpdateCoin,
	UpdateShopSkin,
	ActiveMagnet,
	DeActiveMagnet,
	PlayerDead,
	RevivePlayer,
	WatchAd,
	BuyRemoveAds,
	BuySpecial,
	UpdateMagnetTime,
	BannerShowing,
	UpdateStickClashModeGameLevel,
	UpdateStickClashModeCharacterLevel,
	UpdateStickClashModeEnemyLevel,
	StickClashCharacterLevelUp,
	StickClashModeWinStep,
	StickClashModeWinLevel,
	StickClashModeLose,
	StickClashModeNextStep,
	StickClashModeNextLevel,
	StickClashModeReplayLevel,
	UpdateHeath,
	PauseGame,
	ContinueGame,
	SelectPet,
	KillE1,
	KillE2,
	KillE3,
	KillE4,
	KillE5,
	KillE6,
	KillE7,
	KillE8,
	KillB1,
	KillB2,
	KillB3,
	KillB4,
	KillB5,
	KillB6
}
public enum FLyingItemType
{
	Heart,
	Coin,
	Magnet
}
public enum Ferr2DT_ColorType
{
	SolidColor,
	Gradient,
	DistanceGradient,
	PreserveVertColor
}
public enum Ferr2DT_FillMode
{
	Closed,
	Skirt,
	None,
	InvertedClosed,
	FillOnlyClosed,
	FillOnlySkirt
}
public enum Ferr2DT_TerrainDirection
{
	Top,
	Left,
	Right,
	Bottom,
	/// <summary>
	/// None is pinned to 100 so adding directions never shifts it; Top to Bottom remain 0 to 3.
	/// </summary>
	None = 100
}
