using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs delayed calls for objects of the level; it makes its own object when none is there.
/// </summary>
public class GameHandler : SingletonMonoBehaviour<GameHandler>
{
    /// <summary>
    /// True while a cinematic holds the game still.
    /// </summary>
    public static bool IsFreezeGame { get; private set; }

    public static void DelayCall(float delay, Action callBack)
    {
        GameHandler handler = instance != null ? instance : new GameObject("GameHandler").AddComponent<GameHandler>();
        handler.StartCoroutine(handler.CallLater(delay, callBack));
    }

    public static void FreezeGame(bool freeze)
    {
        IsFreezeGame = freeze;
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
