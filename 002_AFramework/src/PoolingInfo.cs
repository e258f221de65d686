/*
 * Settings for one pooled prefab: its kind, its pool key and its prefab asset.
 */
using System;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class PoolingInfo
{
    public string name = "";
    public PrefabPoolType prefabType;
    public NamePrefabPool namePrefab;
    public GameObject prefab;
    
    /// <summary>
    /// Number of instances spawned up front, 10 unless it is set otherwise.
    /// </summary>
    public int countStartSpawn = 10;
}
