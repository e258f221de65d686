/*
 * Abstract base for reading a ComputeBuffer back to the CPU: a subclass reports a float array and
 * a bool to the supplied callback, and frees its resources in Release.
 */
using System;
using UnityEngine;

namespace Evmera.Core
{
    internal abstract class RenderBufferBase
    {
        protected enum ReadbackState
        {
            Pending,
            Ready,
            Failed
        }

        /// <summary>
        /// These are static, so every subclass instance shares the same state and callback.
        /// </summary>
        protected static ReadbackState CurrentState = ReadbackState.Pending;

        protected static Action<float[], bool> ReadbackCallback = null;

        internal abstract void ReadBack (ComputeBuffer buffer, Action<float[], bool> onDataReceivedCallback);

        internal abstract void Release ();
    }
}
