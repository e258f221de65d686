using UnityEngine;

/// <summary>
/// Key item that shows a tutorial prompt when the player touches it.
/// </summary>
public class KeyIItem : MonoBehaviour
{
    private void OnEnable()
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Prompt "4" is requested on every Player-tag entry, because this item stays active.
            WhitePointTutorial.instance.OnTutorial("4");
        }
    }
}
