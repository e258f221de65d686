/*
 * Checks the two start-up splash components against a scene registry that is reset for each test.
 * Each scene is added with a setup action, the splash scene is started, and time is run to just
 * before and just after the expected switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashLeavesForTheMainMenuAfterItsDelay()
    {
        Engine.Reset();
        Engine.AddScene("Splash", () => new GameObject("Splash").AddComponent<SplashController>());
        Engine.AddScene(SceneName.MAIN_MENU, () => { });
        Engine.Start("Splash");

        Engine.Run(1.9f);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal(SceneName.MAIN_MENU, SceneManager.GetActiveScene().name);
        Assert.Null(Object.FindObjectOfType<SplashController>());
    }

    [Fact]
    public void SplControlLoadsTheFirstRunSceneOnlyOnTheFirstRun()
    {
        Engine.Reset();
        Engine.AddScene("Spl", () =>
        {
            new GameObject("SceneManagement").AddComponent<SceneManagement>();
            new GameObject("Splash").AddComponent<splControl>();
        });
        for (int i = 1; i <= 3; i++)
        {
            Engine.AddScene("Scene" + i, () => { });
        }
        // Starting twice shows the first-run rule: the first start is expected to land on build
        // index 3, the later one on 2.
        foreach (int expectedIndex in new[] { 3, 2 })
        {
            Engine.Start("Spl");

            Engine.Run(3.9f);
            Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
            Engine.Run(0.2f);
            Assert.Equal(expectedIndex, SceneManager.GetActiveScene().buildIndex);
        }
    }
}
