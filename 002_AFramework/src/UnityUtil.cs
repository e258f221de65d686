using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Small helpers that need a running object: an action called after a delay.
/// </summary>
public class UnityUtil : SingletonMonoBehaviour<UnityUtil>
{
    public void DelayTimeAction(Action action, float delay)
    {
        StartCoroutine(DelayAction(action, delay));
    }

    private IEnumerator DelayAction(Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
