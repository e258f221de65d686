// The start: plays Unity's part. It registers the scenes on the start path (the splash, then the
// main menu), starts the engine with the splash, runs a few seconds of game time and prints what
// the program logged and which scene is active.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Engine.AddScene("Splash", () => new GameObject("Splash").AddComponent<SplashController>());
        Engine.AddScene(SceneName.MAIN_MENU, () => { });
        SceneManager.activeSceneChanged += (from, to) => Console.WriteLine($"scene: {from.name} -> {to.name} at {Time.time:F2} s");
        Engine.Start("Splash");
        Engine.Run(4f);
        Console.WriteLine($"active scene: {SceneManager.GetActiveScene().name}");
    }
}
