// Stand-in for ProCamera2D (Com.LuisPedroFonseca.ProCamera2D): a transform the camera follows,
// with how much it pulls the camera horizontally and vertically.
using System;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    [Serializable]
    public class CameraTarget
    {
        public Transform TargetTransform;
        public float TargetInfluenceH = 1f;
        public float TargetInfluenceV = 1f;

        // Seconds over which the influence grows to full, from the time the target was added.
        internal float duration;
        internal float addedAt;

        internal float Weight => duration > 0f ? Mathf.Clamp01((Time.time - addedAt) / duration) : 1f;
    }
}
