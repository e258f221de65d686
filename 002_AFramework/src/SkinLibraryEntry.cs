using System;
using Spine.Unity;

/// <summary>
/// One skin of the library: its skeleton in the world (mainSke) and in the UI (ogSke).
/// </summary>
[Serializable]
public class SkinLibraryEntry
{
    public SkeletonAnimation mainSke;
    public SkeletonGraphic ogSke;
}
