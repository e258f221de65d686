using UnityEngine;

/// <summary>
/// The player's stick fighter in the clash: plays the animations AnimationDefine names for its
/// skin.
/// </summary>
public class CharacterStickClashBoyController : MonoBehaviour
{
    public void AnimationChar(string animationName, bool loop)
    {
        GameStickClashManager.Instance.characterSke.AnimationState.SetAnimation(0, animationName, loop);
    }
}
