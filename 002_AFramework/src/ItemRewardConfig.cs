using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class ItemRewardConfig
{
	public float rate;
	public TypeItem typeItem;
	/// <summary>
	/// Array length is unconstrained here; it may hold zero, one or more values.
	/// </summary>
	public int[] valueReward;

	/// <summary>
	/// One of the reward values, chosen at random.
	/// </summary>
	public int RandomValueItem()
	{
		return valueReward[UnityEngine.Random.Range(0, valueReward.Length)];
	}
}
