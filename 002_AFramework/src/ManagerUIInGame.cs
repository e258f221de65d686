using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game UI's counters: the Uzi bullets the player owns and their text.
/// </summary>
public class ManagerUIInGame : SingletonMonoBehaviour<ManagerUIInGame>
{
    public int countUziOwn;

    public Text _textUziBullet;
}
