/*
 * Contract for a viewport observer with start and stop control, a settable position, and string
 * filters and float progress handlers that can be added and removed.
 */
using System;
using UnityEngine;

namespace Evmera.Core
{
    internal interface IViewportObserver
    {
        void AddFilter(Func<string, bool> value);

        void RemoveFilter(Func<string, bool> value);

        void AddProgressHandler(Action<float> value);

        void RemoveProgressHandler(Action<float> value);

        void Start();

        void Stop();

        void SetPosition(Vector2 value);
    }
}
