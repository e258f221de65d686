/*
 * Serializable pairing of a level theme with its terrain material.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using System;

[Serializable]
public class TerrainMaterialTheme {
    public LevelTheme levelTheme;
    public Ferr2DT_Material materialForTheme;
}
