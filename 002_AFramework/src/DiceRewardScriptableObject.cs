/*
 * An asset, made from Unity's Create menu, that lists the dice reward entries.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class DiceRewardScriptableObject : ScriptableObject
{
	public List<DiceRewardInfo> listDiceRewardInfo;
}
