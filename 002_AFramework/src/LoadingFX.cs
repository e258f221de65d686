using UnityEngine;

/// <summary>
/// The loading overlay shown while an ad is awaited.
/// </summary>
public class LoadingFX : SingletonMonoBehaviour<LoadingFX>
{
    [SerializeField] private GameObject loadingPanel;

    public void Loading(bool show)
    {
        loadingPanel.SetActive(show);
    }
}
