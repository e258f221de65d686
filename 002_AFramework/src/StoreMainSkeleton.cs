using Spine;
using Spine.Unity;

/// <summary>
/// Keeps the player's main skeletons (world and UI), the skeleton last dressed and the gacha skin
/// last drawn, so that later mixes build on them.
/// </summary>
public class StoreMainSkeleton : SingletonMonoBehaviour<StoreMainSkeleton>
{
    public SkeletonAnimation mainSke;
    public SkeletonGraphic ogSke;
    public Skin skinCurrent;
    public Skeleton ske;
}
