using UnityEngine;

/// <summary>
/// The letters of the word collected in the levels, saved by letter id with the letter picked, so
/// a letter of another word on the same id starts uncollected. A completed word's letters are
/// spent.
/// </summary>
public static class LetterInGameData
{
    private const string LetterKey = "LetterInGame_";

    /// <summary>
    /// The player picked the letter in the level: it is saved and revealed in the word.
    /// </summary>
    public static void PickLetter(LetterInGameInfo info)
    {
        PlayerPrefs.SetString(LetterKey + info.id, info.letter.ToString());
        WordInGameManager.Instance.CollectLetterInGame(info);
    }

    public static bool IsCollected(int id, char letter)
    {
        return PlayerPrefs.GetString(LetterKey + id) == letter.ToString();
    }

    public static void SetCompleteLetter(int id)
    {
        PlayerPrefs.DeleteKey(LetterKey + id);
    }
}
