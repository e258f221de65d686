/*
 * Serializable view settings for a unit: world size, match mode, aspect ratio, two-sidedness and
 * bend settings.
 */
using System;
using UnityEngine;

namespace Evmera.AdUnit;

[Serializable]
public struct ViewData
{
    [SerializeField]
    public float Size;

    [SerializeField]
    public WidthHeight MatchWidthOrHeight;

    [SerializeField]
    public UnitRatio Ratio;

    [SerializeField]
    public bool DoubleSided;

    [SerializeField]
    private BendSettings bendSettings;

    /// <summary>
    /// May return null. CreateMesh treats null as not bent.
    /// </summary>
    internal BendSettings GetBendSettings()
    {
        return bendSettings;
    }
}
