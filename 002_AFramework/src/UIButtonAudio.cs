using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the click sound when the button on this object is pressed. needSave tells whether its
/// state is saved again when it is shown next.
/// </summary>
public class UIButtonAudio : MonoBehaviour
{
    public bool needSave = true;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => SoundManager.Instance.PlaySoundClickButton());
    }
}
