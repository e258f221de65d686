/*
 * Abstract base for an ad unit's serialized setup. Subclasses only choose the unit type. Size,
 * ratio and match mode come from the embedded ViewData. IsSetUp checks the size with
 * UnitConfigurationValidator, and ValidateAgainst compares this configuration with the
 * UnitSettings a unit was built from.
 */
using System;
using Evmera.Core;
using UnityEngine;

namespace Evmera.AdUnit;

[Serializable]
public abstract class UnitConfiguration
{
    [SerializeField]
    public ViewData ViewData;

    [SerializeField]
    [Obsolete("Do not use this field anymore")]
    public SceneContext SceneContext;

    [SerializeField]
    public UnitBehavior Behavior;

    [SerializeField]
    private ShaderType shaderType;

    [SerializeField]
    private RenderType renderType;

    public WidthHeight MatchWidthOrHeight
    {
        get
        {
            return ViewData.MatchWidthOrHeight;
        }
    }

    public ShaderType ShaderType
    {
        get
        {
            return shaderType;
        }
        set
        {
            shaderType = value;
        }
    }

    public UnitRatio Ratio
    {
        get
        {
            return ViewData.Ratio;
        }
    }

    /// <summary>
    /// Has only a getter, so within this class the value comes from the serialized field.
    /// </summary>
    public RenderType RenderType
    {
        get
        {
            return renderType;
        }
    }

    /// <summary>
    /// Set up when its size passes the validator.
    /// </summary>
    internal bool IsSetUp()
    {
        return UnitConfigurationValidator.IsSizeValid(ViewData.Size);
    }

    internal abstract UnitType GetUnitType();

    /// <summary>
    /// True while the configuration still matches the settings a unit took from it.
    /// </summary>
    internal bool ValidateAgainst(UnitSettings settings)
    {
        // Short-circuits: if the size fails validation, the settings are not compared. Unit type,
        // ratio and render type must all match.
        return IsSetUp() && settings.UnitType == GetUnitType() && settings.Ratio == Ratio && settings.RenderType == RenderType;
    }
}
