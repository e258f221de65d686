// Stand-in for Spine's runtime (Spine.Unity): a skeleton's data asset. Its data starts blank (the
// placeholder answering any animation or skin name); the host lists animations, events and skins
// in GetSkeletonData's result.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        private SkeletonData skeletonData;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            return skeletonData ??= new SkeletonData(name);
        }
    }
}
