using UnityEngine;

public class LetterIngameController : MonoBehaviour
{
    [SerializeField] private LetterInGameInfo letterIngameInfo;
    [SerializeField] private Collider2D myCollider;
    [SerializeField] private SpriteRenderer displayLetterSpriteRender;

    // Assign letter info and update visual representation and collider
    public void SetLetter(LetterInGameInfo info)
    {
        letterIngameInfo = info;
        displayLetterSpriteRender.sprite = info.letterSprite;
        myCollider.offset = info.letterPhysicOffset;
        // Forced to a trigger so the player passes through and OnTriggerEnter2D fires instead of a
        // solid hit.
        myCollider.isTrigger = true;
    }

    // Called when player collects the letter
    void Collect()
    {
        LetterInGameData.PickLetter(letterIngameInfo);
        this.gameObject.SetActive(false);
    }

    // Trigger collect when player enters collider
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Collect();
        }
    }
}
