using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Named events of the scene: listeners start listening by name and TriggerEvent calls them.
/// The manager lives in the scene, so its listeners go with it when the scene unloads.
/// </summary>
public class EventManager : MonoBehaviour
{
    private Dictionary<string, UnityEvent> eventDictionary = new Dictionary<string, UnityEvent>();

    private static EventManager eventManager;

    private static EventManager instance
    {
        get
        {
            if (!eventManager)
            {
                eventManager = FindObjectOfType<EventManager>();
                if (!eventManager)
                {
                    eventManager = new GameObject("EventManager").AddComponent<EventManager>();
                }
            }
            return eventManager;
        }
    }

    public static void StartListening(string eventName, UnityAction listener)
    {
        if (!instance.eventDictionary.TryGetValue(eventName, out UnityEvent thisEvent))
        {
            thisEvent = new UnityEvent();
            instance.eventDictionary.Add(eventName, thisEvent);
        }
        thisEvent.AddListener(listener);
    }

    public static void TriggerEvent(string eventName)
    {
        if (instance.eventDictionary.TryGetValue(eventName, out UnityEvent thisEvent))
        {
            thisEvent.Invoke();
        }
    }
}
