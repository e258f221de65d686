/*
 * Loads scenes asynchronously behind a fader and refuses new requests while a load is in progress.
 * LoadScene first turns a level number into a scene name and updates the world, the level and
 * saved progress. Both public paths then open the fader, and its callback starts the load with
 * activation held back until loading is done, plus a short wait.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMgr : SingletonMonoBehaviour<SceneMgr>
{
    public bool isLoading;

    private string nameLevel;

    private readonly string nameSceneHome;

    private readonly string nameSceneSLevel;

    private string nameSceneSpl;

    private AsyncOperation asyncLoad;

    public void LoadScene(int sceneIndex)
    {
        if (this.isLoading)
        {
            return;
        }
        // Numbers below 10 get a leading zero: 7 gives "level07", while 12 gives "level12".
        this.nameLevel = ((sceneIndex < 10) ? ("level0" + sceneIndex.ToString()) : ("level" + sceneIndex.ToString()));
        // The level's world and its number in that world, which the level's HUD shows.
        DataManager.Context.CurrentWorldPlayer = (sceneIndex - 1) / WorldManager_2.LEVEL_THEME2;
        // If LEVEL_THEME2 were 20, sceneIndex 25 would give world 1 (counted from 0) and level 5
        // (counted from 1).
        DataManager.Context.CurrentLevelPlayer = (sceneIndex - 1) % WorldManager_2.LEVEL_THEME2 + 1;
        if (GameController.ShareInstance != null)
        {
            // Saved progress only rises, so replaying an earlier level does not lower it.
            if (sceneIndex > GameController.ShareInstance.playerData.level)
            {
                GameController.ShareInstance.playerData.level = sceneIndex;
                PlayerController.UpdateSave();
            }
            GameController.ShareInstance.SceneName = sceneIndex;
        }
        this.nameSceneSpl = this.nameLevel;
        // Set before the fader opens, so a second call during the fade returns early.
        this.isLoading = true;
        UIController.ShareInstance.OpenFader(delegate ()
        {
            this.LoadAsyncScene(this.nameSceneSpl);
        });
    }

    public void LoadSceneWithName(string name)
    {
        if (this.isLoading)
        {
            return;
        }
        this.nameSceneSpl = name;
        this.isLoading = true;
        UIController.ShareInstance.OpenFader(delegate ()
        {
            this.LoadAsyncScene(this.nameSceneSpl);
        });
    }

    public void LoadSceneHome()
    {
        this.LoadSceneWithName(SceneName.MAIN_MENU);
    }

    private void LoadAsyncScene(string name)
    {
        this.asyncLoad = SceneManager.LoadSceneAsync(name);
        this.asyncLoad.allowSceneActivation = false;
        base.StartCoroutine(this.WaitLoadAsyncScene(name));
    }

    private IEnumerator WaitLoadAsyncScene(string name)
    {
        if (this.asyncLoad != null)
        {
            // Unity holds progress at 0.9 while allowSceneActivation is false, so this loop waits
            // for loading to finish without switching scenes.
            while (this.asyncLoad.progress < 0.9f)
            {
                yield return null;
            }
            yield return new WaitForSeconds(0.35f);
            this.asyncLoad.allowSceneActivation = true;
        }
        // Cleared after activation is allowed, and also when asyncLoad is null.
        this.isLoading = false;
    }
}
