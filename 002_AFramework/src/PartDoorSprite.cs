/*
 * Door part sprites for one level theme.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class PartDoorSprite
{
    public LevelTheme levelTheme ;
    public Sprite[] partDoorSprite;
}
