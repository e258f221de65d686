// Stand-in for Spine's runtime (Spine.Unity): a skeleton animated in the UI.
namespace Spine.Unity
{
    public class SkeletonGraphic : SkeletonComponent
    {
        public string startingAnimation;
        public bool startingLoop;

        protected override string StartingAnimation => startingAnimation;

        protected override bool StartingLoop => startingLoop;
    }
}
