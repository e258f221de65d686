using System;
using System.Collections.Concurrent;
using UnityEngine;

namespace Evmera.Utility
{
    /// <summary>
    /// Runs work handed over from other threads (network replies) on Unity's main thread, in its
    /// Update, and tells the time the SDK measures with.
    /// </summary>
    internal class UtilityUnityScheduler : MonoBehaviour
    {
        private static UtilityUnityScheduler instance;

        private readonly ConcurrentQueue<Action> pending = new ConcurrentQueue<Action>();

        public static UtilityUnityScheduler Instance
        {
            get
            {
                if (instance == null)
                {
                    var host = new GameObject("EvmeraScheduler");
                    DontDestroyOnLoad(host);
                    instance = host.AddComponent<UtilityUnityScheduler>();
                }
                return instance;
            }
        }

        public float GetTime()
        {
            return Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Queues an action for the next Update; safe to call from any thread.
        /// </summary>
        public void Post(Action action)
        {
            pending.Enqueue(action);
        }

        private void Update()
        {
            while (pending.TryDequeue(out Action action))
            {
                action();
            }
        }
    }
}
