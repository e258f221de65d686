// Stand-in for ProCamera2D (Com.LuisPedroFonseca.ProCamera2D): shakes the ProCamera2D on its
// object, by offsets that fade out over the shake's duration.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2DShake : MonoBehaviour
    {
        public Vector2 Strength = new Vector2(0.5f, 0.5f);
        public float Duration = 0.5f;
        public int Vibrato = 10;
        public List<ShakePreset> ShakePresets = new List<ShakePreset>();

        private readonly List<(Vector2[] points, float duration, float elapsed)> shakes = new List<(Vector2[], float, float)>();

        /// <summary>Shakes with this component's strength, duration and vibrato.</summary>
        public void Shake() => Shake(Strength, Duration, Vibrato);

        /// <summary>Shakes as the preset at that index of ShakePresets.</summary>
        public void Shake(int presetIndex)
        {
            ShakePreset preset = ShakePresets[presetIndex];
            Shake(preset.Strength, preset.Duration, preset.Vibrato);
        }

        // Random offsets of decreasing size, from rest back to rest, vibrato of them a second.
        private void Shake(Vector2 strength, float duration, int vibrato)
        {
            int count = Mathf.Max(1, (int)(vibrato * duration));
            var points = new Vector2[count + 2];
            for (int i = 1; i <= count; i++)
            {
                float fade = 1f - (i - 1f) / count;
                points[i] = new Vector2(Random.Range(-1f, 1f) * strength.x, Random.Range(-1f, 1f) * strength.y) * fade;
            }
            shakes.Add((points, duration, 0f));
        }

        private void Update()
        {
            var camera = GetComponent<ProCamera2D>();
            for (int s = shakes.Count - 1; s >= 0; s--)
            {
                var (points, duration, elapsed) = shakes[s];
                elapsed += Time.deltaTime;
                float at = (duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f) * (points.Length - 1);
                int i = Mathf.Min((int)at, points.Length - 2);
                camera?.ApplyInfluence(points[i] + (points[i + 1] - points[i]) * (at - i));
                shakes[s] = (points, duration, elapsed);
                if (elapsed >= duration)
                {
                    shakes.RemoveAt(s);
                }
            }
        }
    }
}
