using System;
using System.Collections.Generic;

/// <summary>
/// Named events with one argument: Publish calls every handler subscribed to the name, in the
/// order they subscribed. A handler of a destroyed object is skipped.
/// </summary>
public static class EventBus
{
    private static readonly Dictionary<string, List<Delegate>> handlers = new Dictionary<string, List<Delegate>>();

    public static void Subscribe<T>(string eventName, Action<T> handler)
    {
        if (!handlers.TryGetValue(eventName, out List<Delegate> list))
        {
            list = new List<Delegate>();
            handlers[eventName] = list;
        }
        list.Add(handler);
    }

    public static void Unsubscribe<T>(string eventName, Action<T> handler)
    {
        if (handlers.TryGetValue(eventName, out List<Delegate> list))
        {
            list.Remove(handler);
        }
    }

    public static void Publish<T>(string eventName, T value)
    {
        if (!handlers.TryGetValue(eventName, out List<Delegate> list))
        {
            return;
        }
        foreach (Delegate handler in list.ToArray())
        {
            if (handler.Target is UnityEngine.Object owner && owner == null)
            {
                continue;
            }
            ((Action<T>)handler)(value);
        }
    }
}
