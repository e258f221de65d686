// Stand-in for ProCamera2D (Com.LuisPedroFonseca.ProCamera2D): a stop of a cinematic, how long the
// camera takes to reach it and how long it stays.
using System;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    [Serializable]
    public class CinematicTarget
    {
        public Transform TargetTransform;
        public float EaseInDuration = 1f;
        public float HoldDuration = 1f;
    }
}
