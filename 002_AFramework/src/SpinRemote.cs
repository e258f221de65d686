/*
 * Serializable spin settings: a progress flag plus step count and value arrays.
 */
using System;
using UnityEngine;

[Serializable]
public class SpinRemote
{
	public bool isUseProgress;
	public int[] stepCount;
	public int[] stepValue;
}
