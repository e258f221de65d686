/*
 * Repeats an action at a fixed real-time interval on a coroutine hosted by the shared scheduler
 * object. Start launches the loop only when none is running, and Stop and Dispose end it. The
 * first call comes one interval after Start, not at once.
 */
using System;
using System.Collections;
using Evmera.Utility;
using UnityEngine;

namespace Evmera.Core2
{
    /// <summary>
    /// Runs an action every interval (real time) on the SDK's scheduler object until stopped
    /// (or disposed).
    /// </summary>
    internal class ActionScheduler : IDisposable
    {
        private readonly float interval;

        private readonly Action action;

        private Coroutine routine;

        public ActionScheduler(float interval, Action action)
        {
            this.interval = interval;
            this.action = action;
        }

        public bool IsRunning => routine != null;

        public void Start()
        {
            if (routine == null)
            {
                routine = UtilityUnityScheduler.Instance.StartCoroutine(Repeat());
            }
        }

        public void Stop()
        {
            if (routine != null)
            {
                UtilityUnityScheduler.Instance.StopCoroutine(routine);
                // Clearing the handle lets a later Start begin a fresh loop.
                routine = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private IEnumerator Repeat()
        {
            while (true)
            {
                // Real-time waiting ignores Time.timeScale, so slowing or pausing game time does
                // not delay the calls.
                yield return new WaitForSecondsRealtime(interval);
                action();
            }
        }
    }
}
