// Stand-in for ProCamera2D (Com.LuisPedroFonseca.ProCamera2D): a camera shake set up as an asset.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ShakePreset : ScriptableObject
    {
        public Vector2 Strength = new Vector2(0.5f, 0.5f);
        public float Duration = 0.5f;
        public int Vibrato = 10;
    }
}
