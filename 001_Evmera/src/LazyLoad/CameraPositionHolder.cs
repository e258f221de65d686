/*
 * Keeps a short history of the main camera's positions. A scheduler samples it between Start and
 * Stop, and registered handlers are notified after each sample. GetMaxDistance measures how far
 * the camera has been from a point across that history, and the static helpers measure the current
 * distance to the main camera.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Evmera.Core2;

namespace Evmera.LazyLoad
{
    public class CameraPositionHolder
    {
        /// <summary>
        /// The history's capacity: a sixth sample drops the oldest, so at most five positions are
        /// kept.
        /// </summary>
        private const int MAX_CAMERA_POSITION_SAVE_STEP = 5;


        private const int MIN_CAMERA_POSITION_SAVE_STEP = 1;
        /// <summary>
        /// The newest position comes first, because RecordPosition adds at the front and trims at
        /// the back.
        /// </summary>
        private readonly LinkedList<Vector3> _cameraPositions;
        private readonly ActionScheduler _cameraPositionSaveTimer;

        private Action _positionChanged;

        /// <summary>
        /// Records the main camera's position every MIN_CAMERA_POSITION_SAVE_STEP seconds once
        /// started.
        /// </summary>
        public CameraPositionHolder()
        {
            _cameraPositions = new LinkedList<Vector3>();
            _cameraPositionSaveTimer = new ActionScheduler(MIN_CAMERA_POSITION_SAVE_STEP, RecordPosition);
        }

        internal void Start()
        {
            _cameraPositionSaveTimer.Start();
        }

        internal void Stop()
        {
            _cameraPositionSaveTimer.Stop();
        }

        internal void AddPositionChangedHandler(Action value)
        {
            _positionChanged += value;
        }

        internal void RemovePositionChangedHandler(Action value)
        {
            _positionChanged -= value;
        }

        /// <summary>
        /// Returns the largest distance from sourcePosition to any recorded position, or 0 when
        /// nothing has been recorded yet.
        /// </summary>
        public float GetMaxDistance(Vector3 sourcePosition)
        {
            float maxDistance = 0;

            foreach (Vector3 position in _cameraPositions)
            {
                float distance = GetDistance(position, sourcePosition);

                if (distance > maxDistance)
                {
                    maxDistance = distance;
                }
            }

            return maxDistance;
        }

        public static bool IsObjectInTriggerArea(Vector3 position, float radius)
        {
           // The check is inclusive: an object exactly radius away counts as inside.
           return GetDistanceToCamera(position) <= radius;
        }
        
        public static float GetDistanceToCamera(Vector3 position)
        {
            return Vector3.Distance(Camera.main.transform.position, position);
        }

        private static float GetDistance(Vector3 from, Vector3 to)
        {
            return Vector3.Distance(from, to);
        }
        private void RecordPosition()
        {
            Camera camera = Camera.main;

            // With no main camera, the sample is skipped and the handlers are not notified.
            if (camera == null)
            {
                return;
            }

            _cameraPositions.AddFirst(camera.transform.position);

            if (_cameraPositions.Count > MAX_CAMERA_POSITION_SAVE_STEP)
            {
                _cameraPositions.RemoveLast();
            }
            _positionChanged?.Invoke();
        }
    }
}
