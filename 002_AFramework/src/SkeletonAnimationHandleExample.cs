using System;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Plays a skeleton's animation by the name of a state: each state names the animation it plays.
/// </summary>
public class SkeletonAnimationHandleExample : MonoBehaviour
{
    [Serializable]
    public class StateNameToAnimationReference
    {
        public string stateName;
        [SpineAnimation]
        public string animation;
    }

    [SerializeField]
    private SkeletonAnimation skeletonAnimation;

    [SerializeField]
    private StateNameToAnimationReference[] statesAndAnimations = new StateNameToAnimationReference[0];

    // A state with no animation named plays nothing.
    public void PlayAnimationForState(string stateName, int layerIndex)
    {
        foreach (StateNameToAnimationReference state in this.statesAndAnimations)
        {
            if (state.stateName == stateName)
            {
                this.skeletonAnimation.AnimationState.SetAnimation(layerIndex, state.animation, true);
                return;
            }
        }
    }
}
