using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class LetterInGameInfo
{
    public int id;
    /// <summary>
    /// A char is one UTF-16 code unit, so characters outside the BMP cannot be stored.
    /// </summary>
    public char letter;
    /// <summary>
    /// The letter's green sprite, shown in the level and in its slot.
    /// </summary>
    public Sprite letterSprite;
    public Vector2 letterPhysicOffset;
}
