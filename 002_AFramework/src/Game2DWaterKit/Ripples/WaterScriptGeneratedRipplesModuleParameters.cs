/*
 * Serializable settings for ripples generated from script: a disturbance range between minimum and
 * maximum values, together with the particle effect and sound effect settings.
 */
using System;

using UnityEngine;

using Game2DWaterKit.Ripples.Effects;

namespace Game2DWaterKit.Ripples
{
    [Serializable]
    public struct WaterScriptGeneratedRipplesModuleParameters
    {
        public float MaximumDisturbance;

        public float MinimumDisturbance;

        public WaterRipplesParticleEffectParameters ParticleEffectParameters;

        public WaterRipplesSoundEffectParameters SoundEffectParameters;
    }
}
