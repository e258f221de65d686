/*
 * One lottery entry: its rate, its item kind and its reward values.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class ItemLotteryConfig
{
	public float rate;
	public TypeItemLottery typeItemLottery;
	public int[] valueReward;
}
