using System;
using Evmera.Core;
using UnityEngine;

namespace Evmera.AdUnit;

/// <summary>
/// Base for menu and gameplay configurations; each subclass supplies its unit type.
/// </summary>
[Serializable]
public abstract class UnitConfiguration
{
    [SerializeField]
    public ViewData ViewData;

    /// <summary>
    /// Still serialized so older assets deserialize without data loss.
    /// </summary>
    [SerializeField]
    [Obsolete("Do not use this field anymore")]
    public SceneContext SceneContext;

    [SerializeField]
    public UnitBehavior Behavior;

    [SerializeField]
    private ShaderType shaderType;

    [SerializeField]
    private RenderType renderType;

    /// <summary>
    /// These properties currently return defaults rather than the serialized fields, and the
    /// ShaderType setter stores nothing.
    /// </summary>
    public WidthHeight MatchWidthOrHeight
    {
        get
        {
            return default(WidthHeight);
        }
    }

    public ShaderType ShaderType
    {
        get
        {
            return default(ShaderType);
        }
        set
        {
        }
    }

    public UnitRatio Ratio
    {
        get
        {
            return default(UnitRatio);
        }
    }

    public RenderType RenderType
    {
        get
        {
            return default(RenderType);
        }
    }

    /// <summary>
    /// Always false at present, as is ValidateAgainst.
    /// </summary>
    internal bool IsSetUp()
    {
        return false;
    }

    internal abstract UnitType GetUnitType();

    internal bool ValidateAgainst(UnitSettings settings)
    {
        return false;
    }
}
