// Stand-in for ProCamera2D (Com.LuisPedroFonseca.ProCamera2D): the camera follows its targets
// (their average weighted by influence) each LateUpdate, and carries the offsets that shakes and
// cinematics apply for that frame.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        public List<CameraTarget> CameraTargets = new List<CameraTarget>();

        // The offsets applied for this frame, and those the camera carries now.
        private Vector2 influence;
        private Vector2 applied;

        /// <summary>Where the camera is without the offsets of shakes and cinematics.</summary>
        internal Vector2 BasePosition => (Vector2)transform.position - applied;

        /// <summary>Follows the transform too; its influence reaches full over duration seconds.</summary>
        public void AddCameraTarget(Transform targetTransform, float targetInfluenceH = 1f, float targetInfluenceV = 1f, float duration = 0f)
        {
            CameraTargets.Add(new CameraTarget
            {
                TargetTransform = targetTransform,
                TargetInfluenceH = targetInfluenceH,
                TargetInfluenceV = targetInfluenceV,
                duration = duration,
                addedAt = Time.time
            });
        }

        public void RemoveCameraTarget(Transform targetTransform)
        {
            CameraTargets.RemoveAll(t => t.TargetTransform == targetTransform);
        }

        /// <summary>No bounds are kept from the camera's size here, so none need recalculating.</summary>
        public void RecalculateBounds()
        {
        }

        public void MoveCameraInstantlyToPosition(Vector2 cameraPos)
        {
            transform.position = new Vector3(cameraPos.x + applied.x, cameraPos.y + applied.y, transform.position.z);
        }

        internal void ApplyInfluence(Vector2 offset) => influence += offset;

        private void LateUpdate()
        {
            Vector2 position = BasePosition;
            Vector2 pull = Vector2.zero;
            Vector2 weight = Vector2.zero;
            foreach (CameraTarget target in CameraTargets)
            {
                if (target.TargetTransform != null)
                {
                    Vector2 offset = (Vector2)target.TargetTransform.position - position;
                    float w = target.Weight;
                    pull += new Vector2(offset.x * target.TargetInfluenceH * w, offset.y * target.TargetInfluenceV * w);
                    weight += new Vector2(target.TargetInfluenceH * w, target.TargetInfluenceV * w);
                }
            }
            position += new Vector2(pull.x / Mathf.Max(1f, weight.x), pull.y / Mathf.Max(1f, weight.y));
            applied = influence;
            influence = Vector2.zero;
            transform.position = new Vector3(position.x + applied.x, position.y + applied.y, transform.position.z);
        }
    }
}
