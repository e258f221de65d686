/*
 * Tests that a component is published as its singleton instance only once its object becomes
 * active, and that it can be read through every accessor name. They also check that scene loading
 * keeps or drops a SceneManagement loader according to its keepObject field, and that a kept
 * loader stays the only one after a round trip. Each test opens with Engine.Reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SingletonTests
{
    private class Probe : Singleton<Probe>
    {
    }

    private class MonoProbe : SingletonMono<MonoProbe>
    {
    }

    [Fact]
    public void InstanceIsSetWhenTheObjectWakesAndReadUnderEachName()
    {
        Engine.Reset();
        var go = new GameObject("Probes");
        // Both components are added while the object is inactive, so the null check below shows
        // that adding alone publishes no instance.
        go.SetActive(false);
        Probe probe = go.AddComponent<Probe>();
        MonoProbe monoProbe = go.AddComponent<MonoProbe>();
        Assert.True(Probe.Instance == null);

        // Activation is the step expected to set Instance for both bases.
        go.SetActive(true);

        Assert.Same(probe, Probe.Instance);
        Assert.Same(probe, Probe.instance);
        Assert.Same(probe, Singleton<Probe>.I);
        Assert.Same(monoProbe, SingletonMono<MonoProbe>.Instance);
        Assert.Same(monoProbe, SingletonMonoBehaviour<MonoProbe>.instance);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void OnlyAKeptObjectSurvivesASceneLoad(bool keep)
    {
        Engine.Reset();
        // The first scene's setup builds a loader whose keepObject is the theory's value before
        // the scene starts.
        Engine.AddScene("First", () => Fields.Set(new GameObject("Loader").AddComponent<SceneManagement>(), "keepObject", keep));
        Engine.AddScene("Second", () => { });
        Engine.Start("First");
        SceneManagement loader = SceneManagement.Instance;
        Assert.NotNull(loader);

        // Index 1 names the second scene added, as the active-scene assertion confirms; the load
        // is only checked after one Engine.Step.
        loader.LoadScenes(1);
        Engine.Step();

        Assert.Equal("Second", SceneManager.GetActiveScene().name);
        // With keep true the loader outlives the first scene; with false Instance reads null once
        // the second scene is active.
        Assert.Equal(keep, SceneManagement.Instance != null);
    }

    [Fact]
    public void GoingHomeAndBackKeepsOneInstanceOfEachKeptObject()
    {
        Engine.Reset();
        Engine.AddScene(SceneName.MAIN_MENU, () => Fields.Set(new GameObject("Loader").AddComponent<SceneManagement>(), "keepObject", true));
        Engine.AddScene("level01", () => { });
        Engine.Start(SceneName.MAIN_MENU);
        SceneManagement kept = SceneManagement.Instance;

        kept.LoadScenes(1);
        Engine.Step();
        // Index 0 returns to the main menu, whose setup builds another loader; after the steps the
        // test expects that new one gone, and the kept one to be the single loader and still
        // Instance.
        kept.LoadScenes(0);
        Engine.Step();
        Engine.Step();

        Assert.Equal(SceneName.MAIN_MENU, SceneManager.GetActiveScene().name);
        Assert.Single(Object.FindObjectsOfType<SceneManagement>());
        Assert.Same(kept, SceneManagement.Instance);
    }
}
