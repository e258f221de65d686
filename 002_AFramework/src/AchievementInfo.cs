using System;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Unity serializes fields by name, so renaming one drops values already set in the inspector.
/// </summary>
[Token(Token = "0x20001ED")]
[Serializable]
public class AchievementInfo : object {
	[Token(Token = "0x4000B18")]
	[FieldOffset(Offset = "0x10")]
	public string achievementName;
	[Token(Token = "0x4000B19")]
	[FieldOffset(Offset = "0x18")]
	[Header("Type Achievement")]
	public TypeAchievement typeAchievement;
	[Token(Token = "0x4000B1A")]
	[FieldOffset(Offset = "0x20")]
	public string title;
	[Token(Token = "0x4000B1B")]
	[FieldOffset(Offset = "0x28")]
	public string infomation;
	[Token(Token = "0x4000B1C")]
	[FieldOffset(Offset = "0x30")]
	[Header("Achievement Value setting")]
	public int valueToComplete;
	[Token(Token = "0x4000B1D")]
	[FieldOffset(Offset = "0x34")]
	[Header("Achievement Value Reward")]
	public TypeItem typeItemReward;
	[Token(Token = "0x4000B1E")]
	[FieldOffset(Offset = "0x38")]
	public int valueReward;
	[Token(Token = "0x4000B1F")]
	[FieldOffset(Offset = "0x40")]
	[Header("Displaying")]
	public Sprite displaySprite;
}
