using UnityEngine;

/// <summary>
/// Key item that shows a tutorial prompt when the player touches it.
/// </summary>
public class KeyFItem : MonoBehaviour
{
    private void OnEnable()
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Prompt "2" is requested on every Player-tag entry, because this item never disables
        // itself.
        if (other.CompareTag("Player"))
        {
            // Tutorial prompt
            WhitePointTutorial.instance.OnTutorial("2");

        }
    }
}
