using UnityEngine;

/// <summary>
/// Puts the hat the player wears (DataStickClashController.CurrentSkinHatOnAnimation, a hat
/// prefab's name) on a character shown outside the fight.
/// </summary>
public class HatStickClashController : MonoBehaviour
{
    public static HatStickClashController instance;

    [SerializeField] private GameObject[] hatPrefabs;

    private GameObject currentHat;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Replaces the hat under container with the one worn now, placed on socket, at child index
    /// siblingIndex of the container.
    /// </summary>
    public void CurrentHatOn(Transform socket, GameObject container, int siblingIndex)
    {
        if (currentHat)
        {
            Destroy(currentHat);
        }

        string hatName = DataStickClashController.Instance().CurrentSkinHatOnAnimation;
        foreach (GameObject hatPrefab in hatPrefabs)
        {
            if (hatPrefab.name == hatName)
            {
                currentHat = Instantiate(hatPrefab, container.transform);
                currentHat.transform.position = socket.position;
                currentHat.transform.SetSiblingIndex(siblingIndex);
                return;
            }
        }
    }
}
