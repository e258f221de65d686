/*
 * Asset that holds every pet's data and can be created from the Scriptable Object/Pets menu.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[CreateAssetMenu(fileName = "Pets", menuName = "Scriptable Object/Pets", order = 201100)]
public class PetsScriptableObject : ScriptableObject
{
    public PetInfo[] listPettInfo;
}
