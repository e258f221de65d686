/*
 * Serializable wrapper that holds a list of other-game entries.
 */
using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class MoregameInfors
{
    public List<MoregameInfor> Moregames;
}
