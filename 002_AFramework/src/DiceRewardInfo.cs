/*
 * A reward type string together with its list of RewardInfo entries for the dice.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DiceRewardInfo
{
	public string type;

	public List<RewardInfo> listRewardInfo;
}
