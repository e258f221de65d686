/*
 * Groups descriptive scene tags (lighting, a set of locations, indoor or outdoor setting, size,
 * time of day and period) as Unity-serialized enum fields. The struct and every enum in it are
 * marked obsolete, but UnitConfiguration still serializes one, so existing data keeps loading.
 * Most enums start at Unspecified, so a default struct reads as unspecified.
 */
using System;
using System.ComponentModel;
using UnityEngine;

namespace Evmera.AdUnit;

[Serializable]
[Obsolete("Not used anymore.")]
public struct SceneContext
{
    [Obsolete("Not used anymore.")]
    public enum AdSetting
    {
        [Description]
        Unspecified,
        [Description]
        Indoor,
        [Description]
        Outdoor,
        [Description]
        Other
    }

    [Obsolete("Not used anymore.")]
    public enum SceneLighting
    {
        [Description]
        Unspecified,
        [Description]
        Light,
        [Description]
        Dark,
        [Description]
        Other
    }

    [Obsolete("Not used anymore.")]
    public enum TimePeriod
    {
        [Description]
        Unspecified,
        [Description]
        Past,
        [Description]
        Present,
        [Description]
        Future,
        [Description]
        Other
    }

    [Obsolete("Not used anymore.")]
    public enum SceneTime
    {
        [Description]
        Unspecified,
        [Description]
        Day,
        [Description]
        Night,
        [Description]
        Other
    }

    [Obsolete("Not used anymore.")]
    public enum UnitSize
    {
        /// <summary>
        /// Numbering starts at 1, so a default-initialized Size holds 0, which matches no named
        /// member.
        /// </summary>
        Small = 1,
        Medium,
        Large,
        Other
    }

    /// <summary>
    /// Each member is its own bit, so locations combine with bitwise OR; for example, Forest | City
    /// is 5.
    /// </summary>
    [Flags]
    [Obsolete("Not used anymore.")]
    public enum Location
    {
        None = 0,
        Forest = 1,
        Dessert = 2,
        City = 4,
        Suburb = 8,
        Industrial = 0x10,
        Space = 0x20,
        Ocean = 0x40,
        Arena = 0x80,
        Other = 0x100
    }

    /// <summary>
    /// The field is internal, but SerializeField still lets Unity save and load it.
    /// </summary>
    [SerializeField]
    internal string Graphics;

    [SerializeField]
    public SceneLighting Lighting;

    /// <summary>
    /// Holds a combination of Location flags, not a single value.
    /// </summary>
    [SerializeField]
    public Location Locations;

    [SerializeField]
    public AdSetting Setting;

    [SerializeField]
    public UnitSize Size;

    [SerializeField]
    public SceneTime Time;

    [SerializeField]
    public TimePeriod Period;

    public void AddLocation(Location location)
    {
    }

    public void RemoveLocation(Location location)
    {
    }

    public string[] LocationToStringArray()
    {
        return null;
    }
}
