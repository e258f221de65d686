// Stand-in for ProCamera2D (Com.LuisPedroFonseca.ProCamera2D): Play takes the ProCamera2D on its
// object to each cinematic target in turn, holds there, then brings it back over EndDuration.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2DCinematics : MonoBehaviour
    {
        public List<CinematicTarget> CinematicTargets = new List<CinematicTarget>();
        public float EndDuration = 1f;

        private Coroutine playing;

        /// <summary>Starts the cinematic; while it plays, another Play does nothing.</summary>
        public void Play()
        {
            if (playing == null)
            {
                playing = StartCoroutine(Run(GetComponent<ProCamera2D>()));
            }
        }

        private IEnumerator Run(ProCamera2D camera)
        {
            Vector2 offset = Vector2.zero;
            foreach (CinematicTarget target in CinematicTargets)
            {
                Vector2 from = offset;
                for (float t = 0f; t < target.EaseInDuration; t += Time.deltaTime)
                {
                    offset = Vector2.Lerp(from, (Vector2)target.TargetTransform.position - camera.BasePosition, Ease(t / target.EaseInDuration));
                    camera.ApplyInfluence(offset);
                    yield return null;
                }
                for (float t = 0f; t < target.HoldDuration; t += Time.deltaTime)
                {
                    offset = (Vector2)target.TargetTransform.position - camera.BasePosition;
                    camera.ApplyInfluence(offset);
                    yield return null;
                }
            }
            Vector2 last = offset;
            for (float t = 0f; t < EndDuration; t += Time.deltaTime)
            {
                camera.ApplyInfluence(Vector2.Lerp(last, Vector2.zero, Ease(t / EndDuration)));
                yield return null;
            }
            playing = null;
        }

        // Starts and ends gently.
        private static float Ease(float t) => t * t * (3f - 2f * t);
    }
}
