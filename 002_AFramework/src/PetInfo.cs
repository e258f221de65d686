/*
 * Serializable pet data: its id, name, ads count, sprite, Spine skeleton, coins per second and
 * description.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class PetInfo
{
    public int idPet;
    public string namePet;
    public int numberAds;
    public Sprite spritePets;
    public SkeletonDataAsset skeletonDataPet;
    public int coinPerSecValues;
    public string description;
}
