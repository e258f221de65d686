using UnityEngine;

/// <summary>
/// The health display, played in once the third level's box is open.
/// </summary>
public class HealthControl : SingletonMonoBehaviour<HealthControl>
{
    [SerializeField] private GameObject healthView;

    public void Play()
    {
        healthView.SetActive(true);
    }
}
