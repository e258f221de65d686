using System;
using UnityEngine;

namespace Evmera.Utility
{
    /// <summary>
    /// Tells whether the SDK's session is alive: active from the session's start to its end.
    /// Subscribers hear each activation with its time.
    /// </summary>
    internal class LifetimeBeacon
    {
        public static readonly LifetimeBeacon Instance = new LifetimeBeacon();

        private Action<float> activated;

        public static bool IsActive { get; private set; }

        /// <summary>
        /// Subscribes to the beacon's activations.
        /// </summary>
        public void Subscribe(Action<float> onActivated)
        {
            activated += onActivated;
        }

        internal void SetActive(bool active)
        {
            bool wasActive = IsActive;
            IsActive = active;
            if (active && !wasActive)
            {
                activated?.Invoke(Time.realtimeSinceStartup);
            }
        }
    }
}
