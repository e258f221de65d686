using UnityEngine;

/// <summary>
/// Automatically activates a random child GameObject when this object is enabled.
/// </summary>
public class WithActive : MonoBehaviour
{
    /// <summary>
    /// Array of child GameObjects to choose from.
    /// Assigned manually in the Inspector.
    /// </summary>
    [SerializeField] private GameObject[] listGameObj;

    /// <summary>
    /// Called when the GameObject becomes active.
    /// Selects one random child GameObject and activates it.
    /// </summary>
    private void OnEnable()
    {
        // Generate a random index within the array bounds
        int index = Random.Range(0, listGameObj.Length);

        // Activate the randomly selected GameObject
        listGameObj[index].SetActive(true);
    }
}
