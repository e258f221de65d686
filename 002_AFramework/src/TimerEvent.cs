using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's event bus: listeners added for an EventGame are called with the data of each post.
/// Current is made on first use and lives with the scene.
/// </summary>
public class TimerEvent : MonoBehaviour
{
	private static TimerEvent current;

	private readonly Dictionary<EventGame, List<Action<object>>> listeners = new Dictionary<EventGame, List<Action<object>>>();

	public static TimerEvent Current
	{
		get
		{
			if (current == null)
			{
				current = new GameObject("TimerEvent").AddComponent<TimerEvent>();
			}
			return current;
		}
	}

	public void addListener(EventGame eventGame, Action<object> listener)
	{
		if (!this.listeners.TryGetValue(eventGame, out List<Action<object>> list))
		{
			list = new List<Action<object>>();
			this.listeners[eventGame] = list;
		}
		list.Add(listener);
	}

	public void removeListener(EventGame eventGame, Action<object> listener)
	{
		if (this.listeners.TryGetValue(eventGame, out List<Action<object>> list))
		{
			list.Remove(listener);
		}
	}

	public void postEvent(EventGame eventGame, object data)
	{
		if (this.listeners.TryGetValue(eventGame, out List<Action<object>> list))
		{
			foreach (Action<object> listener in list.ToArray())
			{
				listener(data);
			}
		}
	}
}
