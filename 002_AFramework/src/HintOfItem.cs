/*
 * Shows the hint object the first time a Player enters the trigger and hides it when the Player
 * leaves. active is never reset, not even in OnEnable, so later entries never show the hint again.
 */
using UnityEngine;

public class HintOfItem : MonoBehaviour
{
    [SerializeField] private GameObject hint;
    private bool active;

    void OnEnable()
    {
        this.hint.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && this.active == false)
        {
            this.hint.SetActive(true);
            this.active = true;
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player" && this.active == true)
        {
            this.hint.SetActive(false);
        }

    }
}
