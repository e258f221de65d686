using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LetterSlotController : MonoBehaviour
{
    [SerializeField] private LetterInGameInfo letterIngameInfo;
    [SerializeField] private DOTweenAnimation dotweenAnim;
    [SerializeField] private Image letterDisplayBG;
    [SerializeField] private Image letterDisplay;
    /// <summary>
    /// The fake image carries the reveal animation. The real images are only enabled for letters
    /// already collected.
    /// </summary>
    [SerializeField] private Image letterDisplayFake;
    public float maxTimeDelayOfAnim;

    // Assign letter info and update UI
    public void SetData(LetterInGameInfo info)
    {
        letterIngameInfo = info;
        letterDisplay.sprite = letterIngameInfo.letterSprite;
    }

    // Reveal the collected letter with fake display animation
    public void ShowTextCollected()
    {
        this.gameObject.SetActive(true);
        // The tween restarts from its beginning, so a second call replays the reveal instead of
        // resuming it.
        letterDisplayFake.gameObject.SetActive(true);
        dotweenAnim.DORestart();
        dotweenAnim.DOPlay();
    }

    // Show full text if already collected previously
    public void CheckCollected()
    {
        this.gameObject.SetActive(true);
        // Already-collected slots skip the tween and only show the background and the real letter.
        letterDisplayBG.enabled = true;
        letterDisplay.enabled = true;
    }

    // Return ID of letter
    public int GetID()
    {
        return letterIngameInfo.id;
    }

    // Return character of letter
    public char GetLetter()
    {
        return letterIngameInfo.letter;
    }

    // Optionally delay the animation
    public void SetDelayTimeDotweenAnim(float time)
    {
        dotweenAnim.delay = time;
    }

    // The completed word spends this letter: its saved collection is cleared.
    public void CompleteLetter()
    {
        LetterInGameData.SetCompleteLetter(letterIngameInfo.id);
    }
}
