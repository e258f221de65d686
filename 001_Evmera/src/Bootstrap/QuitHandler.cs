using System;
using UnityEngine;

namespace Evmera.Bootstrap
{
    /// <summary>
    /// Tells the SDK when the application quits.
    /// </summary>
    internal class QuitHandler : MonoBehaviour
    {
        public event Action Quitting;

        private void OnApplicationQuit()
        {
            Quitting?.Invoke();
        }
    }
}
