/*
 * Contract for an analytics backend: setup from string arguments, event tracking with optional
 * parameters, and pause notification.
 */
using System.Collections.Generic;

namespace AFramework.Analytics
{
    public interface IAnalytic
    {
        bool InitSuccess { get; set; }
        void Init(params string[] args);
        void TrackEvent(string eventName);
        void TrackEvent(string eventName, Dictionary<string, object> parameters);
        void ApplicationOnPause(bool Paused);
    }
}
