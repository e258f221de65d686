/*
 * The three visual themes a level can use.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public enum LevelTheme
{
    Theme1, Theme2, Theme3
}
