/*
 * Serializable entry for another game: its bundle id, name, icon and cover.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class MoreGameInfo
{
    public string bundleID;
    public string name;
    public string icon;
    public string cover;
}
