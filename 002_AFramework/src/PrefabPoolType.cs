/*
 * Whether a pooled prefab is a visual effect or a plain game object.
 */
using System;

[Serializable]
public enum PrefabPoolType
{
    VFX,
    GAMEOBJECT
}
