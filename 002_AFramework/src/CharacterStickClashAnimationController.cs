using Spine.Unity;
using UnityEngine;

/// <summary>
/// The stick-clash character shown on the result screen: plays one of its animations by index
/// and holds the socket and container its hat goes on.
/// </summary>
public class CharacterStickClashAnimationController : MonoBehaviour
{
    [SerializeField] private SkeletonGraphic skeleton;
    [SerializeField] private string[] animationNames;

    public Transform skinHatSocket;
    public GameObject skinContainer;

    public void SetAnimationState(int trackIndex, int animationIndex, bool loop)
    {
        skeleton.AnimationState.SetAnimation(trackIndex, animationNames[animationIndex], loop);
    }
}
