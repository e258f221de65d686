/*
 * After a four-second wait in scaled time, loads scene index 3 on the first run and index 2
 * afterwards. The presence of the isFirstTime PlayerPrefs key marks that the first run has
 * happened.
 */
using System.Collections;
using System.Collections.Generic;
using Firebase;
using UnityEngine;
using UnityEngine.SceneManagement;

public class splControl : MonoBehaviour
{
    int indexScene;

    void Start()
    {
        StartCoroutine(LoasSceneStart());
    }

    IEnumerator LoasSceneStart()
    {
        yield return new WaitForSeconds(4f);
        if (!PlayerPrefs.HasKey("isFirstTime"))
        {
            indexScene = 3;
            PlayerPrefs.SetInt("isFirstTime", 1);
        }
        else
        {
            indexScene = 2;
        }
        SceneManagement.Instance.LoadScenes(indexScene);
    }

    void UnLockFullSkin()
    {
    }
}
