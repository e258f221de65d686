/*
 * Serializable pairing of a package identifier with a numeric app identifier.
 */
using System;
using UnityEngine;

[Serializable]
public class iOSAppIdData
{
	public string packageId;
	public int appId;
}
