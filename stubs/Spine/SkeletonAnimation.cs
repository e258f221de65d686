// Stand-in for Spine's runtime (Spine.Unity): a skeleton animated in the scene, its animation on
// track 0 named by AnimationName.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : SkeletonComponent
    {
        [SerializeField] private string animationName;
        public bool loop;

        public AnimationState state => AnimationState;

        public Skeleton skeleton => Skeleton;

        /// <summary>The animation on track 0. Setting another name (or another loop) plays it
        /// there; an empty name clears the track.</summary>
        public string AnimationName
        {
            get => AnimationState.GetCurrent(0)?.Animation.Name;
            set
            {
                animationName = value;
                TrackEntry current = AnimationState.GetCurrent(0);
                if (current != null && current.Animation.Name == value && current.Loop == loop)
                {
                    return;
                }
                if (string.IsNullOrEmpty(value))
                {
                    AnimationState.ClearTrack(0);
                }
                else
                {
                    AnimationState.SetAnimation(0, value, loop);
                }
            }
        }

        protected override string StartingAnimation => animationName;

        protected override bool StartingLoop => loop;
    }
}
