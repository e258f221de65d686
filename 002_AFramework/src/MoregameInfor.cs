/*
 * Serializable entry for another game, holding its name, its links, and a flag that marks it as
 * featured.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class MoregameInfor
{
    public string GameName;
    public string IconLink;
    public string GameLink;
    public string GameAdjustLink;
    public string FullLink;
    public bool Feature;
}
