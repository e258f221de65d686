/*
 * Serializable settings with shop mode flags plus skin index and percent arrays.
 */
using System;
using UnityEngine;

[Serializable]
public class SkinShopRemote
{
	public bool isUsePersonalShop;
	public bool isUseLevelShop;
	public int[] skinIndex;
	public int[] skinPercent;
}
