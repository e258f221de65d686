// Stand-in for Spine's runtime (Spine.Unity): what SkeletonAnimation and SkeletonGraphic share, a
// skeleton and its AnimationState built from the data asset (a blank placeholder when none is set)
// and advanced in the component's own Update.
using UnityEngine;

namespace Spine.Unity
{
    public abstract class SkeletonComponent : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public float timeScale = 1f;

        private Skeleton builtSkeleton;
        private AnimationState builtState;
        private SkeletonDataAsset placeholder;
        // The instance that built them: a clone copies these fields and builds its own.
        private int builtFor;

        private bool Valid => builtState != null && builtFor == GetInstanceID();

        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return builtState;
            }
        }

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return builtSkeleton;
            }
        }

        /// <summary>The animation played on track 0 when the skeleton is built, and whether it loops.</summary>
        protected abstract string StartingAnimation { get; }

        protected abstract bool StartingLoop { get; }

        /// <summary>Builds the skeleton and its state from the data asset, unless built already
        /// and overwrite is false.</summary>
        public void Initialize(bool overwrite)
        {
            if (Valid && !overwrite)
            {
                return;
            }
            if (skeletonDataAsset == null && placeholder == null)
            {
                placeholder = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            }
            SkeletonData data = (skeletonDataAsset != null ? skeletonDataAsset : placeholder).GetSkeletonData(false);
            builtSkeleton = new Skeleton(data);
            builtState = new AnimationState(data);
            builtFor = GetInstanceID();
            if (!string.IsNullOrEmpty(initialSkinName))
            {
                builtSkeleton.SetSkin(initialSkinName);
            }
            if (!string.IsNullOrEmpty(StartingAnimation))
            {
                builtState.SetAnimation(0, StartingAnimation, StartingLoop);
            }
        }

        /// <summary>Drops the skeleton and its state; the next use builds them again.</summary>
        public void Clear()
        {
            builtSkeleton = null;
            builtState = null;
        }

        private void Awake() => Initialize(false);

        private void Update()
        {
            if (Valid)
            {
                builtState.Update(Time.deltaTime * timeScale);
            }
        }
    }
}
