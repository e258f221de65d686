// Stand-in for Spine's runtime (Spine.Unity): a skeleton's data asset.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
    }
}
