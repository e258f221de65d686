/*
 * Serializable settings for the ripple particle effect: a particle system with a pool size, a flag
 * allowing pool expansion, a spawn offset and a stop event.
 */
using System;

using UnityEngine;
using UnityEngine.Events;

namespace Game2DWaterKit.Ripples.Effects
{
    [Serializable]
    public struct WaterRipplesParticleEffectParameters
    {
        public bool IsActive;

        public bool CanExpandPool;

        public ParticleSystem ParticleSystem;

        public int PoolSize;

        public Vector3 SpawnOffset;

        public UnityEvent StopAction;
    }
}
