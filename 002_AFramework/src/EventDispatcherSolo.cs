using System;
using System.Collections.Generic;

/// <summary>
/// Dispatches named events with their data to the listeners registered for the name.
/// </summary>
public class EventDispatcherSolo
{
    public static EventDispatcherSolo current = new EventDispatcherSolo();

    private readonly Dictionary<string, Action<object>> listeners = new Dictionary<string, Action<object>>();

    public void AddListener(string eventName, Action<object> listener)
    {
        listeners.TryGetValue(eventName, out Action<object> existing);
        listeners[eventName] = existing + listener;
    }

    public void DispatcherEvent(string eventName, object data)
    {
        if (listeners.TryGetValue(eventName, out Action<object> listener))
        {
            listener?.Invoke(data);
        }
    }
}
