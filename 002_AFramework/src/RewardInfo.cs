/*
 * Holds one reward's item type, amount and probability as plain fields.
 */
using System;

[Serializable]
public class RewardInfo
{
	public TypeItemDice typeItemReward;
	public int valueReward;
	public int probability;
}
