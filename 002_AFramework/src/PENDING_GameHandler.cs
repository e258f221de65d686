using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Placeholder for issue 4's class: only what the traps call.
/// </summary>
public class GameHandler : SingletonMonoBehaviour<GameHandler>
{
    public static bool isFreeze;

    public static void DelayCall(float delay, Action callBack)
    {
        GameHandler handler = instance != null ? instance : new GameObject("GameHandler").AddComponent<GameHandler>();
        handler.StartCoroutine(handler.CallLater(delay, callBack));
    }

    public static void FreezeGame(bool freeze)
    {
        isFreeze = freeze;
    }

    public static void LogError(string message)
    {
        Debug.LogError(message);
    }

    private IEnumerator CallLater(float delay, Action callBack)
    {
        yield return new WaitForSeconds(delay);
        callBack?.Invoke();
    }
}
