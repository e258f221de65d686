/*
 * Serializable settings for the water rendering module: one set of mode parameters each for
 * refraction and reflection, another for each when objects are partially submerged, plus far clip
 * plane, pixel light, MSAA, HDR and sorting options.
 */
using System;

using UnityEngine;
using UnityEngine.Rendering;

namespace Game2DWaterKit.Rendering
{
    [Serializable]
    public struct WaterRenderingModuleParameters
    {
        public WaterRenderingModeParameters RefractionParameters;

        public WaterRenderingModeParameters RefractionPartiallySubmergedObjectsParameters;

        public WaterRenderingModeParameters ReflectionParameters;

        public WaterRenderingModeParameters ReflectionPartiallySubmergedObjectsParameters;

        public float FarClipPlane;

        public bool RenderPixelLights;

        public bool AllowMSAA;

        public bool AllowHDR;

        public int SortingLayerID;

        public int SortingOrder;
    }
}
