using System;
using UnityEngine;

namespace Evmera.Utility
{
    /// <summary>
    /// Relays the application's pause and resume to the SDK.
    /// </summary>
    internal class MonoBehaviorEventsManager : MonoBehaviour
    {
        public event Action<bool> ApplicationPaused;

        private void OnApplicationPause(bool paused)
        {
            ApplicationPaused?.Invoke(paused);
        }
    }
}
