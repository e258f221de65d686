/*
 * Serializable flags for interaction, animation and disabling lazy loading; as struct fields, all
 * three default to false.
 */
using System;
using UnityEngine;

namespace Evmera.AdUnit
{
    [Serializable]
    public struct UnitBehavior
    {
        [SerializeField] public bool AllowInteraction;
        [SerializeField] public bool AllowAnimation;
        [SerializeField] public bool LazyLoadDisabled;
    }
}
